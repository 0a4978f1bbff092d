/*
 * Wraps the static AudioController API for playback, pausing, volume and stopping.
 * CreateAudioController loads the AudioController asset through a QHSAssetLoadRequest, polls it
 * until Complete, then creates an instance parented under the QHSClient object. The creation runs
 * once per service.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSAudioService : QHSMonoBehaviourService, IQHSAudioService {
        private const string assetName = "AudioController";
        private bool isInitialize;

        public override void Initialize(ISGClient provider) {
            base.Initialize(provider);
        }

        public IEnumerator CreateAudioController()
        {
            // isInitialize is set only after the instance is created, so a failed run can be
            // retried.
            if(isInitialize)
            {
                yield break;
            }
            // The asset is loaded with autorelease off.
            var loadRequest = new QHSAssetLoadRequest(assetName, true, false);
            while (!loadRequest.Complete)
            {
                yield return null;
            }

            // After a load error the method logs it and queues a popup, but still goes on to
            // create the instance.
            if (loadRequest.Exception != null)
            {
                Client.Monitor.LogHandledException(loadRequest.Exception);
                LogException(loadRequest.Exception);
                ShowErrorPopup();
            }

            var obj = Client.Assets.CreateInstance<AudioController>(assetName);
            // GameObject.Find returns null when no object is named QHSClient, which makes this
            // line throw.
            obj.transform.SetParent(GameObject.Find("QHSClient").transform);
            isInitialize = true;
		}

		private void ShowErrorPopup()
		{
			QHSPopupData popupdata = QHSPopupService.Templates.GenerateGeneralErrorPopupData();
			popupdata.MainButtonData.OnAction = new ButtonUnityEvent();
			popupdata.MainButtonData.OnAction.AddListener((a) => {
				// The error popup's main button quits the application.
				Application.Quit();
			});
			Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, popupdata);
		}

		public void Play(string audioID, bool isMusic = false) {
			if (isMusic) {
				AudioController.PlayMusic(audioID);
			} else {
				AudioController.Play(audioID);
			}
		}

		public void Pause(float fadeTime = 0) {
			AudioController.PauseMusic(fadeTime);
		}

		public void Resume(float fadeTime = 0) {
			AudioController.UnpauseMusic(fadeTime);
		}

		public void SetVolume(float volume) {
			AudioController.SetGlobalVolume(volume);
		}

		public void Stop(string audioID, bool isMusic = false, float fadeTime = 0) {
			if (isMusic) {
				AudioController.StopMusic(fadeTime);
			} else {
				AudioController.Stop(audioID, fadeTime);
			}
		}
		public void Mute(bool isOn) {
			// Sets the global listener volume directly, separate from SetVolume: true gives 1.0
			// and false gives 0.
			AudioListener.volume = isOn ? 1.0f : 0.0f;
		}
	}
}
