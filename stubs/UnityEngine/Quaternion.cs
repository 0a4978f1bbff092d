// Stand-in for the Unity engine's Quaternion: no angles are kept.
namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}
