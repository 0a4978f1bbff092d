/*
 * Ties a spawned instance to its asset manifest's instance count: pushed on Awake when
 * AssetManifest is set, popped when destroyed.
 */
using UnityEngine;
using Facebook;

namespace RENNOTIA.Client {
  public class SGAssetServiceAssetInstance : SGClientMonoBehaviour<ISGClient> {
    public SGAssetManifest AssetManifest { get; set; }

    protected override void Awake() {
      base.Awake();
      if(AssetManifest != null) AssetManifest.PushInstanceCount(this);
    }

    protected virtual void OnDestroy() {
      if(AssetManifest != null) AssetManifest.PopInstanceCount(this);
    }
  }
}
