/*
 * Declares slot bundle manifests, which add nothing to the base bundle manifest.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGSlotAssetBundleManifest : SGBaseAssetBundleManifest
    {
    }
}
