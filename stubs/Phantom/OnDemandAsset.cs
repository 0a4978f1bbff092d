// Stand-in for the renderer: an asset fetched on demand; here only its error callback type.
namespace RENNOTIA.Foundation
{
	public class OnDemandAsset
	{
		public delegate void OnDemandError(OnDemandErrorCodes errorCode);
	}
}
