/*
 * Stretch choice, either none or fill screen; NONE is the default, 0.
 */
namespace RENNOTIA.Foundation
{
    public enum StretchMode
    {
        NONE,
        FILL_SCREEN
    }
}
