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
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; }
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }

		public Rect rect
		{
			get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); }
		}

		public enum Axis
		{
			Horizontal,
			Vertical
		}

		public void SetSizeWithCurrentAnchors (Axis axis, float size)
		{
			sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
		}
	}
}
