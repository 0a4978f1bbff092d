// Stand-in for the renderer: a sound sample; it plays nothing and lasts no time.
namespace RENNOTIA.Foundation
{
	public class PhantomSample
	{
		string m_name;
		bool m_playing;

		public PhantomSample(string name)
		{
			m_name = name;
		}

		public void Play()
		{
			m_playing = true;
		}

		public void Stop()
		{
			m_playing = false;
		}

		public bool IsPlaying()
		{
			return false;
		}

		public float GetCurrentPosMS()
		{
			return 0f;
		}

		public float GetSampleLength()
		{
			return 0f;
		}
	}
}
