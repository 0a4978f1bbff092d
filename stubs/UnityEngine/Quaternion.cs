// Stand-in for the Unity engine's Quaternion: keeps the Euler angles it was made from.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
		public static Quaternion Euler (float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
	}
}
