// Stand-in for the Unity engine's UIVertex.
namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}
}
