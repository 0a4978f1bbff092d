using System;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Facts about the device. The UUID is kept in PlayerPrefs and taken from every ISGUUIDEvent
	/// that carries one.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGDeviceService : SGService, ISGDeviceService
	{
		const string UUIDKey = "UUID";

		/// <summary>
		/// Density that GUI sizes are written for; BeginDPIScaledGUI scales from it.
		/// </summary>
		const float BaseDPI = 160f;

		/// <summary>
		/// Screens of this diagonal, in inches, or larger get the HD legacy platform.
		/// </summary>
		const float HDScreenSize = 7f;

		Matrix4x4 m_guiMatrix;

		protected SGDeviceService()
		{
		}

		public string UUID
		{
			get { return PlayerPrefs.GetString(UUIDKey, null); }
			set
			{
				PlayerPrefs.SetString(UUIDKey, value);
				PlayerPrefs.Save();
			}
		}

		public bool IsWiFiConnected
		{
			get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public float DPI
		{
			get { return Screen.dpi > 0f ? Screen.dpi : BaseDPI; }
		}

		/// <summary>
		/// The screen's diagonal in inches.
		/// </summary>
		public float ScreenPhysicalSize
		{
			get { return Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / DPI; }
		}

		public int MaxTextureSize
		{
			get { return SystemInfo.maxTextureSize; }
		}

		public string Manufacturer
		{
			get { return SystemInfo.deviceModel; }
		}

		public SGLegacyPlatform LegacyPlatform
		{
			get
			{
				bool isHD = ScreenPhysicalSize >= HDScreenSize;
				switch (Client.Platform)
				{
					case SGClientPlatform.iOS:
						return isHD ? SGLegacyPlatform.iOSHD : SGLegacyPlatform.iOS;
					case SGClientPlatform.kindle:
						return SGLegacyPlatform.kindle;
					default:
						return isHD ? SGLegacyPlatform.androidHD : SGLegacyPlatform.android;
				}
			}
		}

		public override void StartService()
		{
			base.StartService();
			Add<ISGUUIDEvent>(HandleUUIDEvent);
		}

		protected virtual void HandleUUIDEvent(ISGUUIDEvent evt)
		{
			if (!string.IsNullOrEmpty(evt.UUID))
			{
				UUID = evt.UUID;
			}
		}

		/// <summary>
		/// Scales GUI drawing by DPI / 160 and returns the screen area in the scaled units.
		/// </summary>
		public Rect BeginDPIScaledGUI()
		{
			float scale = DPI / BaseDPI;
			m_guiMatrix = GUI.matrix;
			GUI.matrix = Matrix4x4.Scale(new Vector3(scale, scale, 1f));
			return new Rect(0f, 0f, Screen.width / scale, Screen.height / scale);
		}

		public void EndDPIScaledGUI()
		{
			GUI.matrix = m_guiMatrix;
		}

		/// <summary>
		/// Android and Kindle densities give the small platforms, iOS the large ones.
		/// </summary>
		public SGAssetPlatform AssetPlatform()
		{
			float dpi = DPI;
			if (Client.Platform == SGClientPlatform.iOS)
			{
				return dpi <= 163f ? SGAssetPlatform.large_standard : dpi <= 326f ? SGAssetPlatform.large_high : SGAssetPlatform.large_ultra;
			}
			return dpi <= 160f ? SGAssetPlatform.small_standard : dpi <= 240f ? SGAssetPlatform.small_high : SGAssetPlatform.small_ultra;
		}
	}
}
