// Stand-in for the audio toolkit's AudioController: a component whose play, pause, stop and volume calls play nothing.
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static void Play(string audioID)
	{
	}

	public static void PlayMusic(string audioID)
	{
	}

	public static void PauseMusic(float fadeOut)
	{
	}

	public static void UnpauseMusic(float fadeIn)
	{
	}

	public static void StopMusic(float fadeOut)
	{
	}

	public static void Stop(string audioID, float fadeOut)
	{
	}

	public static void SetGlobalVolume(float volume)
	{
	}
}
