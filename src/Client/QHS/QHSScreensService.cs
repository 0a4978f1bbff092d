/*
 * Manages a stack of UI screens on the canvas, a shared loading overlay and the device back key.
 * The last element of mScreenStack is the visible screen: starting a screen pauses or replaces it,
 * and closing a screen resumes whatever is left on top. A test-and-set flag lets only one start or
 * close coroutine change the stack at a time. Cached screens are hidden instead of closed, and
 * blocking screens keep the starting coroutine waiting until they are closed.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Client.QHS
{
    public class OnDeviceBackPressedEvent : UnityEvent {}

    public class QHSScreensService : QHSMonoBehaviourService, IQHSScreensService
    {
        /// <summary>
        /// Lock flag used by CheckLock and UnLock; true while a start or close is changing the
        /// stack.
        /// </summary>
        bool mIsWorking = false;
		
		/// <summary>
		/// Pairs of asset name and screen, ordered bottom to top; CurrentScreen and
		/// CurrentAssetName read the last entry.
		/// </summary>
		readonly List<Pair<string, IScreen>> mScreenStack = new List<Pair<string, IScreen>>();
		private GameObject loadingScreen;

        private Exception m_requestException;

        private bool done = true;
        private bool isDeviceBackEnabled = true;

        /// <summary>
        /// Screens started with Block; StartScreen keeps waiting while this list is non-empty, and
        /// CloseScreen removes entries from it.
        /// </summary>
        private List<IScreen> blockingScreens = new List<IScreen>();
        /// <summary>
        /// The cache is keyed by asset name here and by the screen's hash code in the reversed map;
        /// both must change together so that InnerCloseScreen can tell a cached screen from one it
        /// should close.
        /// </summary>
        private Dictionary<string,IScreen> screenCachedDict = new Dictionary<string,IScreen>();
        private Dictionary<int,string> screenCachedDictReversed = new Dictionary<int,string>();

        const string loadinScreenAssetName = "LoadingScreen";
		
		public Exception RequestException 
		{ 
			get 
			{ 
				return m_requestException; 
			} 
			private set 
			{ 
				m_requestException = value;
			}
		}

		void Update()
		{
			// Unity reports the Android back button as KeyCode.Escape; the event is not sent while
			// a screen is starting or after a slot start has been clicked.
			if(Input.GetKeyDown(KeyCode.Escape) && isDeviceBackEnabled && !Client.SlotsService.isSlotStartClicked)
			{
				Broadcast (new OnDeviceBackPressedEvent ());
			}
		}

		//----------------------
		/// LOADING SCREEN ///
		//----------------------

		public IEnumerator CreateLoadScreen()
		{
			Log ("QHSScreensService CreateLoadScreen");
			// Polls until the asset request reports Complete, then creates the overlay under the
			// canvas; if creation returns null, the overlay methods below do nothing.
			QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest (loadinScreenAssetName, true, false);
			while (!loadRequest.Complete) 
			{
				yield return null;
			}

			loadingScreen = Client.Assets.CreateInstance<GameObject> (loadinScreenAssetName);
			if(loadingScreen != null)
				loadingScreen.transform.SetParent (Client.Canvas.transform , false);
		}

		public void EnableLoadScreen(bool state)
		{
			Log ("QHSScreensService CreateLoadScreen "+state);
			if (loadingScreen != null) 
			{
				loadingScreen.SetActive (state);

				if(state)
					loadingScreen.transform.SetAsLastSibling();
			}
		}
	
		//----------------------
		/// DEVELOPER API ///
		//----------------------
		public IScreen CurrentScreen
		{
			get 
			{
				return mScreenStack.Count > 0 ? mScreenStack[mScreenStack.Count-1].Second : null;
			}
		}

		public string CurrentAssetName
		{
			get 
			{
				return mScreenStack.Count > 0 ? mScreenStack[mScreenStack.Count-1].First : string.Empty;
			}
		}

        public IEnumerator StartScreen<T>(StartScreenParams screenParams, QHSAssetLoadRequest loadRequest = null) where T : class, IScreen
        {
			// Back presses are ignored for the whole start; the inner coroutine may turn them back
			// on earlier, before it waits on blocking screens.
			RequestException = null;
            isDeviceBackEnabled = false;

            yield return StartCoroutine(InnerStartScreen<T>(screenParams, loadRequest));

            isDeviceBackEnabled = true;
        }

        IEnumerator InnerStartScreen<T>(StartScreenParams screenParams, QHSAssetLoadRequest loadRequest = null) where T : class, IScreen
        {
			// CheckLock sets the flag and returns its old value, so this loop both waits for the
			// lock and takes it; every path below that ends the start calls UnLock, directly or
			// through EnableChachedScreen.
			while(CheckLock())
			{
				Log("Screens: StartScreen is locked");
				yield return null;
			}
			
			Log("Screens: Start screen for "+screenParams.AssetName);
            if (!string.IsNullOrEmpty(screenParams.AssetName))
            {
                Log("Screens: Current screen asset name "+CurrentAssetName);
                if(!string.IsNullOrEmpty(CurrentAssetName) && CurrentAssetName == screenParams.AssetName)
                {
                    UnLock();
                    yield break;
                }

                IScreen currentScreen = CurrentScreen;
                // The current screen is paused only when it will stay underneath; when CloseScreen
                // is set, the old screen is closed later, once the new screen exists.
                if (currentScreen != null && screenParams.CloseScreen == null)
				{
					Log("Screens: Pausing screen "+currentScreen);
					currentScreen.PauseScreen();
				}

                if (screenCachedDict.ContainsKey(screenParams.AssetName))
                {
                    // A cached screen skips loading: EnableChachedScreen shows it, pushes it and
                    // releases the lock.
                    StartCoroutine(EnableChachedScreen(screenParams));
                    yield break;
                }

                if (screenParams.ShowLoading)
                    EnableLoadScreen(true);

                if (loadRequest == null)
                {
                    loadRequest = new QHSAssetLoadRequest(false);
                    // The new screen is pushed only if the instantiated object has an IScreen;
                    // otherwise the paused screen is resumed with no bundle.
                    loadRequest.AddItem(screenParams.AssetName, true, true, 1).OnInstantiated.AddListener((GameObject ItemGO, int num) =>
                    {
                        IScreen newScreen = ItemGO.GetIComponent<IScreen>();
                        if (newScreen != null)
                        {
							if(currentScreen != null && screenParams.CloseScreen != null)
							{
								// The replaced screen is closed inside this callback, after the
								// new one has loaded, so it stays visible while loading runs.
								StartCoroutine(InnerCloseScreen(screenParams.CloseScreen));
							}

                            if (screenParams.ShowLoading)
                                EnableLoadScreen(false);

                            mScreenStack.Add(new Pair<string, IScreen>(screenParams.AssetName, newScreen));
							Log("Screens: Created screen "+newScreen);
                            newScreen.CreateScreen(screenParams.Bundle);

                            if(screenParams.Block)
                                blockingScreens.Add(newScreen);
                            if(screenParams.DoCache)
                            {
                                screenCachedDict.Add(screenParams.AssetName, newScreen);
                                screenCachedDictReversed.Add(newScreen.GetHashCode(), screenParams.AssetName);
                            }
                        }
                        else if(screenParams.CloseScreen == null && currentScreen != null)
						{
							currentScreen.ResumeScreen (null);
						}
                    });

                    loadRequest.OnException.AddListener((Exception a) =>
                    {
                        // On failure the exception is recorded, reported, passed to the caller's
                        // delegate, and the paused screen is resumed before the lock is released.
                        m_requestException = loadRequest.Exception;
                        Client.Monitor.LogHandledException(loadRequest.Exception);
						LogException(loadRequest.Exception);

                        if (screenParams.OnExceptionDelegate != null)
                        {
                            screenParams.OnExceptionDelegate(loadRequest.Exception);
                        }
						if(screenParams.CloseScreen == null && currentScreen != null)
						{
							currentScreen.ResumeScreen (null);
						}
                        UnLock();
                    });

                    Broadcast(loadRequest);

                    while (!loadRequest.Complete)
                    {
                        yield return null;
                    }
                }
                else
                {
					// With a request supplied by the caller, this method does not wait for it to
					// complete; the replaced screen is closed only when the request completes.
					loadRequest.OnComplete.AddListener(()=>
					{
						Log("Screens: Complete Loading "+currentScreen);
						if(currentScreen != null && screenParams.CloseScreen != null)
						{
							StartCoroutine(InnerCloseScreen(screenParams.CloseScreen));
						}
					
					});

					loadRequest.OnException.AddListener((Exception a) =>
					{
						m_requestException = loadRequest.Exception;
						Client.Monitor.LogHandledException(loadRequest.Exception);
						LogException(loadRequest.Exception);
						
						if (screenParams.OnExceptionDelegate != null)
						{
							screenParams.OnExceptionDelegate(loadRequest.Exception);
						}
						if(screenParams.CloseScreen == null && currentScreen != null)
						{
							currentScreen.ResumeScreen (null);
						}
						UnLock();
					});
					
					Broadcast(loadRequest);
                }

                Client.Monitor.LeaveBreadcrumb(string.Format("Screen {0} started", screenParams.AssetName));
            }

            UnLock();

            isDeviceBackEnabled = true;
            // While any blocking screen is open the coroutine keeps yielding, so a caller that
            // yields on StartScreen waits until that screen is closed.
            while(blockingScreens.Count > 0)
            {
                yield return null;
            }

            yield return null;
        }

        IEnumerator EnableChachedScreen(StartScreenParams screenParams)
        {
            // Throws KeyNotFoundException if the name is not cached; the caller checks ContainsKey
            // just before starting this coroutine.
            IScreen screen = screenCachedDict[screenParams.AssetName];
            screen.GetGameObjectOfScreen().SetActive(true);
            mScreenStack.Add(new Pair<string, IScreen>(screenParams.AssetName, screen));
            
            if(screenParams.Block)
                blockingScreens.Add(screen);

            Client.Monitor.LeaveBreadcrumb(string.Format("Screen {0} enabled", screenParams.AssetName));
            UnLock();
            
            while(blockingScreens.Count > 0)
            {
                yield return null;
            }
        }

        public void AddScreenToCache(IScreen screen)
        {
            // Keyed by the GameObject's name, which must equal the asset name later passed to
            // StartScreen for the cache to be used; Dictionary.Add throws if that name or hash
            // code is already present.
            screenCachedDict.Add(screen.GetGameObjectOfScreen().name, screen);
            screenCachedDictReversed.Add(screen.GetHashCode(), screen.GetGameObjectOfScreen().name);
        }
        public void RemoveScreenFromCache(StartScreenParams screenParams)
        {
            int hashCode = screenCachedDict[screenParams.AssetName].GetHashCode();
            screenCachedDict.Remove(screenParams.AssetName);
            screenCachedDictReversed.Remove(hashCode);
        }
        public void ResetScreenCache()
        {
            screenCachedDict.Clear();
            screenCachedDictReversed.Clear();
        }

        public void AddScreenToStack(int index, IScreen screen, string screenAssetName)
        {
            mScreenStack.Insert(index, new Pair<string, IScreen>(screenAssetName, screen));
        }
		
        public IEnumerator CloseScreen(IScreen screen, Dictionary<string, object> returnBundle = null)
		{
			while(CheckLock())
			{
				Log("Screens: CloseScreen is locked");
				yield return null;
			}

			// The screen leaves blockingScreens only after it is closed, which lets a StartScreen
			// waiting on it finish.
			yield return StartCoroutine(InnerCloseScreen(screen, returnBundle));
            blockingScreens.Remove(screen);
        }

        IEnumerator InnerCloseScreen(IScreen screen, Dictionary<string, object> returnBundle = null)
        {
            IScreen topScreen = CurrentScreen;

            // The top is captured before removal so that a screen is resumed only when the top
            // actually changed; closing a screen below the top resumes nothing.
            Pair<string, IScreen> closedScreen = RemoveScreen (screen);

            bool isCached = screenCachedDictReversed.ContainsKey(screen.GetHashCode());

			Log("Screens: Closing screen "+screen);
            if (isCached) 
                screen.GetGameObjectOfScreen().SetActive(false);
            else
                screen.CloseScreen();

            IScreen nextScreen = CurrentScreen;
			if(CurrentScreen != null && CurrentScreen != topScreen)
			{
				Log("Screens: Resuming screen "+nextScreen);
				nextScreen.ResumeScreen(returnBundle);
			}

            if (closedScreen != null) 
                Client.Monitor.LeaveBreadcrumb(string.Format("Screen {0} closed", closedScreen.First));

            UnLock();
            yield return null;
		}

        private Pair<string, IScreen> RemoveScreen(IScreen screen)
        {
            int index = -1;
            
			// The loop does not stop at the first match, so if the same screen is on the stack
			// twice the upper entry is removed; with no match the result is null.
			for (int i = 0; i < mScreenStack.Count; i++)
			{
				if (mScreenStack[i].Second == screen)
				{
					index = i;
				}
			}
            
			Pair<string, IScreen> closedScreen = null;
            
			if (index != -1)
			{
                closedScreen = mScreenStack[index];
				mScreenStack.RemoveAt(index);
			}

            return closedScreen;
        }
		
		public void ClearScreens()
		{
			// Every stacked screen is closed, cached ones included, then the cache, stack and
			// blocking list are emptied; the lock flag is left unchanged.
			foreach (var pair in mScreenStack)
			{
				pair.Second.CloseScreen();
			}

            ResetScreenCache();
			mScreenStack.Clear();
            blockingScreens.Clear();
		}

		/// <summary>
		/// Test-and-set: returns false and takes the lock when it was free, and returns true when
		/// another operation holds it.
		/// </summary>
		bool CheckLock()
		{
			bool oldValue = mIsWorking;
            mIsWorking = true;
			return oldValue;
		}

		void UnLock()
		{
			Log("Screens: unlock");
			mIsWorking = false;
			// Releasing the lock also hides the loading overlay, so no path has to hide it
			// separately.
			EnableLoadScreen (false);
		}
    }

    public class StartScreenParams
    {
        public StartScreenParams(string assetName, bool block = false, bool showLoading = false, bool doCache = false, bool asynchronous = false)
        {
            AssetName = assetName;
            Block = block;
            ShowLoading = showLoading;
            DoCache = doCache;
            Async = asynchronous;
        }

        public string AssetName { get; set; }
        /// <summary>
        /// When set, this screen is closed after the new one loads instead of being paused beneath
        /// it.
        /// </summary>
        public IScreen CloseScreen { get; set; }
        public Dictionary<string, object> Bundle { get; set; }
        public UnityAction<Exception> OnExceptionDelegate { get; set; }
        public bool Block { get; set; }
        public bool ShowLoading { get; set; }
        public bool DoCache { get; set; }
        public bool Async { get; set; }
    }
}
