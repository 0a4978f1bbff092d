/*
 * Contract for a drawable asset: clone into a pool, compare, release, animate with looping and
 * duration, update and draw at a position.
 */
namespace RENNOTIA.Foundation
{
    public interface IAsset
    {
        IAsset CloneAsset(AssetPool assetPool_OwnedPool);

        bool EqualsAsset(IAsset asset_Other);

        void ReleaseAsset();

        void StartAnimating();

        void StopAnimating();

        float GetAssetDuration();

        void SetLoops(bool bLoops);

        void UpdateAsset(float x, float y);

        void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null);
    }
}
