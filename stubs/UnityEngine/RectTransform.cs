// Stand-in for the Unity engine's RectTransform: layout values kept as set; nothing is laid out.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>Nothing is laid out: a rect holds the pointer's point while the host's finger is held on its object or on one inside it.</summary>
		public static bool RectangleContainsScreenPoint (RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			GameObject held = Input.HeldTarget;
			return rect != null && held != null && screenPoint == (Vector2)Input.mousePosition && held.transform.IsChildOf(rect);
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
	}
}
