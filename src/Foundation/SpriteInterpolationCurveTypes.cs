/*
 * Sprite enums: interpolation curve kinds, the kinds of action a sprite can queue (fades, moves,
 * scaling, rotation, flips, blurs, sound, text and texture changes), and horizontal and vertical
 * wrap modes.
 */
namespace RENNOTIA.Foundation
{
    public enum PhantomSpriteInterpolationCurveTypes
    {
        NONE,
        EXPONENTIAL,
        SWAPPED_EXPONENTIAL
    }

    public enum PhantomSpriteQueuedActionTypes
    {
        FADE,
        MOVE,
        TILE_MAP_ANIMATION,
        FLIP_ANIMATION_PLAYBACK,
        SET_VISIBLE,
        CROSS_FADE,
        SCALE,
        SCALE_X,
        SCALE_Y,
        ROTATE,
        ANIMATED_CLIP,
        START_ANIMATION,
        STOP_ANIMATION,
        HORIZONTAL_FLIP,
        VERTICAL_FLIP,
        SKEWED_PARABOLA,
        SKEWED_PARABOLA_HORIZONTAL,
        MOTION_BLUR,
        STATIC_BLUR,
        PLAY_SOUND,
        STOP_SOUND,
        FADE_IN_SOUND,
        FADE_OUT_SOUND,
        CHANGE_TEXT,
        CHANGE_TEXTURE,
        CHANGE_TILEMAP,
        CHANGE_ANIMATING_TILEMAP,
        DUMMY_ACTION,
        KILL_PARTICLES,
        COLOR_SHIFT
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    /// <summary>
    /// Horizontal offers Wrap or Overflow, vertical offers Overflow or Truncate, so Overflow is 1
    /// horizontally but 0 vertically.
    /// </summary>
    public enum VerticalWrapMode
    {
        Overflow,
        Truncate
    }
}
