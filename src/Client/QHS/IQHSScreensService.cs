/*
 * Screen stack contract in which StartScreen<T> and CloseScreen are IEnumerators for coroutines,
 * and CloseScreen can pass back a bundle of named objects. The service also tracks the current
 * screen and its asset name, a load screen, a screen cache and the exception from the last
 * request.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSScreensService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{        
		IEnumerator StartScreen<T> (StartScreenParams screenParams, QHSAssetLoadRequest loadRequest = null) where T : class, IScreen;
		IEnumerator CloseScreen (IScreen screen, Dictionary<string, object> returnBundle = null);
		void ClearScreens ();
		IScreen CurrentScreen { get; }
		string CurrentAssetName { get; }
		IEnumerator CreateLoadScreen ();
		/// <summary>
		/// Places the screen at an explicit stack index together with its asset name.
		/// </summary>
		void AddScreenToStack (int index, IScreen screen, string screenAssetName);
		void EnableLoadScreen (bool state);
		void AddScreenToCache(IScreen screen);
		void RemoveScreenFromCache(StartScreenParams screenParams);
		void ResetScreenCache();
		Exception RequestException{ get; }
    }
}
