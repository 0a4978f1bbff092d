// Stand-in for the Unity engine's editor and serialization attributes: markers only, SerializeField read by Instantiate.
using System;

namespace UnityEngine
{
	public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The text is dropped here; Unity keeps it in a public header field, as Tooltip and Space keep
	/// theirs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string header) { } }
	public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute (string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute (float height) { } }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName, int order = 0) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}
}
