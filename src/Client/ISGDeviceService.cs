using System;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Device facts plus helpers for DPI-scaled immediate-mode GUI.
	/// </summary>
	public interface ISGDeviceService : IDisposable, ISGLogging, ISGService
	{
		string UUID { get; set; }

		bool IsWiFiConnected { get; }

		float DPI { get; }

		float ScreenPhysicalSize { get; }

		int MaxTextureSize { get; }

		string Manufacturer { get; }

		SGLegacyPlatform LegacyPlatform { get; }

		/// <summary>
		/// Pair every call with EndDPIScaledGUI so the scaling does not leak into later GUI
		/// drawing.
		/// </summary>
		Rect BeginDPIScaledGUI();
		void EndDPIScaledGUI();

		SGAssetPlatform AssetPlatform();
	}

	/// <summary>
	/// The small members map to Android densities and the large members to iOS, as the member
	/// comments say.
	/// </summary>
	public enum SGAssetPlatform
	{
		small_standard, // android normal density
		small_high,     // android high density
		small_ultra,    // android ultra density
		
		large_standard, // ios old
		large_high,     // ios new
		large_ultra     // ios 6
	}
}
