// Stand-in for the renderer: a sheet of tiles named by the game; the art is blank.
namespace RENNOTIA.Foundation
{
	public class PhantomTileMap
	{
		string[] m_tileNames;

		public PhantomTileMap(string[] tileNames)
		{
			m_tileNames = tileNames;
		}

		public int GetNumFrames()
		{
			return m_tileNames.Length;
		}
	}
}
