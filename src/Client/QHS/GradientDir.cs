/*
 * Four gradient directions, numbered 0 to 3 in order: vertical, horizontal and the two diagonals.
 */
namespace RENNOTIA.Client.QHS
{
	public enum GradientDir {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft
    }
}
