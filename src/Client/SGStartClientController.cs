using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Start client controller:
	/// 	This is a controller that is in charge of initializing and starting a client.
	/// </summary>
	public class SGStartClientController : SGAsyncRequestController
	{
		[SerializeField]
		TextAsset Configuration;
		[SerializeField]
		string ClientType = null;
		[SerializeField]
		bool CleanupScene = false;

		/// <summary>
		/// The fonts used in the scene.
		/// </summary>
		Font[] SceneFonts { get; set; }

		/// <summary>
		/// Fonts are gathered here, before anything else runs, so OnDestroy can unload the ones
		/// this scene used. SceneFonts stays null when CleanupScene is false.
		/// </summary>
		protected override void Awake () {
			// If cleanup is true we have to destroy all the fonts in the scene
			if ( CleanupScene ) {
				List<Font> fonts = new List<Font>();

				Text[] sceneTexts = FindObjectsOfType<Text>();

				foreach( Text t in sceneTexts ) {
					// Duplicates are skipped so each font is unloaded once.
					if ( !fonts.Contains(t.font)) {
						fonts.Add(t.font);
					}
				}

				SceneFonts = fonts.ToArray();
			}

		}

		/// <summary>
		/// Base Awake and Start are deferred into DoStartClient, so the base controller only runs
		/// after a client exists.
		/// </summary>
		protected override void Start () {
			StartCoroutine(DoStartClient());
		}

		protected virtual void OnDestroy () {
			if( CleanupScene ) {
				// Unload our scenes fonts        
				foreach( Font font in SceneFonts ) {
					Resources.UnloadAsset(font);
				}

				// Free unused/unloaded assets
				Resources.UnloadUnusedAssets();
			}
		}

		protected virtual IEnumerator DoStartClient () {
			// Waits one frame before creating the client.
			yield return null;
			// Only the first controller to run creates the global client. Later ones reuse it.
			if ( SGSingleton<SGGlobals>.Instance.Client == null ) {
				InitClient();
			}

			base.Awake ();
			base.Start ();
		}

		/// <summary>
		/// Calls the static Initialize on the client type's base class, passing the Configuration
		/// asset, then starts the client's load. An unknown type name or a missing Initialize fails with a null reference.
		/// </summary>
		void InitClient () {
			Type clientType = SGSingleton<SGUtils>.Instance.FindType( !string.IsNullOrEmpty(ClientType) ? ClientType : GetUndefinedClient());

			Type T = clientType.BaseType;

			MethodInfo initialize = T.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.IgnoreReturn);

			QHS.IQHSClient client = (QHS.IQHSClient)initialize.Invoke(null, new object[]{ Configuration });
			client.StartCoroutine(client.DoLoad());
		}

		/// <summary>
		/// If a client type isn't set by the inspector we need to parse the configuration to find it.
		/// </summary>
		string GetUndefinedClient (){

			// Expects the client type on the third line of the configuration, as the first quoted
			// value after a colon. Example: a line such as `"client": "MyClient",` yields
			// MyClient.
			string client = Configuration.text.Split(new char[]{'\n'})[2];
			int startIndex = client.IndexOf(":");

			startIndex = client.IndexOf('"', startIndex )+1;
			int endIndex = client.IndexOf('"', startIndex );

			client =client.Substring(startIndex,endIndex-startIndex);

			return client;
		}
	}
}
