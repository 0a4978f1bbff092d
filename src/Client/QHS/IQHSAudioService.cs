/*
 * Audio contract in which CreateAudioController is an IEnumerator meant for a coroutine. Play and
 * Stop pick a clip by id with a music flag, and Pause, Resume and Stop take a fade time that
 * defaults to 0.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSAudioService : IDisposable, ISGLogging, ISGService
	{
		IEnumerator CreateAudioController();
		void Play(string audioID, bool isMusic = false);
		void Pause(float fadeTime = 0);
		void Resume(float fadeTime = 0);
		void SetVolume( float volume );
		void Stop(string audioID, bool isMusic = false, float fadeTime = 0);
		void Mute( bool isOn );

	}
}
