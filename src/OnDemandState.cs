/*
 * Serializable states of an on-demand item, from Idle through Downloading and Decompressing to
 * Loaded, Cancelled or Error.
 */
using System;

[Serializable]
public enum OnDemandState
{
	Idle,
	Downloading,
	Decompressing,
	Loaded,
	Cancelled,
	Error,
}
