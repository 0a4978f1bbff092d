/*
 * Contract for an object drawn through a camera, exposing its Unity GameObject and Transform,
 * visibility, screen size, sub-region settings and last render position.
 */
namespace RENNOTIA.Foundation
{
    using UnityEngine;

    public interface IPhantomRenderable
    {
        UnityEngine.Camera lastCamera            { get; set; }
        GameObject         GameObject            { get; }
        Transform          Transform             { get; }
        bool               Visible               { get; set; }
        Vector2            ScreenSize            { get; }
        GameRenderer.ScreenSettings.SubRegion SubRegionSettings { get; set; }
        void Draw(Vector2? pos, RenderTransform rt);
        Vector3 GetLastRenderPosition();
    }
}
