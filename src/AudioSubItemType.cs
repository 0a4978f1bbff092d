/*
 * A serializable two-value choice that tells whether a sub-item is a Clip or an Item.
 */
using System;

[Serializable]
public enum AudioSubItemType
{
	Clip,
	Item
}
