/*
 * Describes read-only device traits, plus a settable UUID and a lookup of the legacy platform for
 * an HD or non-HD build.
 */
namespace RENNOTIA.Client
{
	public interface ISGDevice
	{
		string UUID { get; set; }

		float DPI { get; }

		float ScreenPhysicalSize { get; }

		int MaxTextureSize { get; }

		string Manufacturer { get; }

		SGLegacyPlatform GetLegacyPlatform (bool isHD);
	}
}
