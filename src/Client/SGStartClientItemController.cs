using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client;

namespace RENNOTIA.Client{
	public class SGStartClientItemController : SGAsyncRequestItemsController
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
		/// Fonts are collected early so OnDestroy can unload them. SceneFonts stays null unless
		/// CleanupScene is set.
		/// </summary>
		protected override void Awake () {
			// If cleanup is true we have to destroy all the fonts in the scene
			if ( CleanupScene ) {
				List<Font> fonts = new List<Font>();

				Text[] sceneTexts = FindObjectsOfType<Text>();

				foreach( Text t in sceneTexts ) {
					if ( !fonts.Contains(t.font)) {
						fonts.Add(t.font);
					}
				}

				SceneFonts = fonts.ToArray();
			}

		}

		/// <summary>
		/// Base Awake and Start run only after the client is ensured in DoStartClient.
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
			yield return null;
			// The client is created only when no global client exists yet.
			if ( SGSingleton<SGGlobals>.Instance.Client == null ) {
				InitClient();
			}

			base.Awake ();
			base.Start ();
		}
		
		/// <summary>
		/// Resolves the type by name and invokes the public static Initialize found on its base
		/// class, passing the configuration asset.
		/// </summary>
		void InitClient () {
			Type clientType = SGSingleton<SGUtils>.Instance.FindType( !string.IsNullOrEmpty(ClientType) ? ClientType : GetUndefinedClient());

			Type T = clientType.BaseType;

			MethodInfo initialize = T.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.IgnoreReturn);

			initialize.Invoke(null, new object[]{ Configuration });
		}

		/// <summary>
		/// If a client type isn't set by the inspector we need to parse the configuration to find it.
		/// </summary>
		string GetUndefinedClient (){

			// The type name must be the first quoted value after a colon on line three of the
			// configuration.
			string client = Configuration.text.Split(new char[]{'\n'})[2];
			int startIndex = client.IndexOf(":");

			startIndex = client.IndexOf('"', startIndex )+1;
			int endIndex = client.IndexOf('"', startIndex );
			
			client =client.Substring(startIndex,endIndex-startIndex);
			
			return client;
		}
	}
}
