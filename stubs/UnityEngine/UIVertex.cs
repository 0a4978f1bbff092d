// Stand-in for the Unity engine's UIVertex.
namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
	}
}
