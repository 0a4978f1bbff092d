// Stand-in for the Unity engine's editor and serialization attributes: markers only, SerializeField read by Instantiate.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	public sealed class SpaceAttribute : Attribute { public SpaceAttribute () { } public SpaceAttribute (float height) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute () { } public TextAreaAttribute (int minLines, int maxLines) { } }
	public sealed class MultilineAttribute : Attribute { public MultilineAttribute () { } }
	public sealed class ContextMenu : Attribute { public ContextMenu (string name) { } }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class DisallowMultipleComponent : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName, int order = 0) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
		public RequireComponent (Type type, Type type2) { }
	}
}
