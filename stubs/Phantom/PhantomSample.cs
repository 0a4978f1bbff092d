// Stand-in for the renderer: a sound sample; it plays nothing and lasts no time.
namespace RENNOTIA.Foundation
{
	public class PhantomSample
	{
		float m_volume = 100f;
		public bool bUseNewSoundFunctionality;

		public PhantomSample(string name)
		{
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public bool IsPlaying()
		{
			return false;
		}

		public bool IsPlaying(int iChannel)
		{
			return false;
		}

		public void SetVolume(float fVolume)
		{
			m_volume = fVolume;
		}

		public float GetVolume()
		{
			return m_volume;
		}

		/// <summary>
		/// The kind of sound (music or effect) the sample is mixed as.
		/// </summary>
		public void SetSampleType(int iType)
		{
		}

		/// <summary>
		/// Plays the sample over and over on the channel.
		/// </summary>
		public void Loop(int iChannel)
		{
		}

		public float GetCurrentPosMS()
		{
			return 0f;
		}

		/// <summary>
		/// Fades the sample out over the duration (ms), then stops it.
		/// </summary>
		public void SetFadeOut(float fDuration, int iEndVolume, int iChannel)
		{
		}

		public float GetSampleLength()
		{
			return 0f;
		}

		public PhantomSample()
		{
		}

		public void SetFadeOut(float fDuration)
		{
		}

		/// <summary>
		/// Plays the sample over and over.
		/// </summary>
		public void Loop()
		{
		}
	}
}
