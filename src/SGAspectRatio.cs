/*
 * Five screen aspect ratios, ordered from narrowest to widest: 5:4 is 1.25, then 1.33, 1.5, 1.6,
 * and 16:9 is about 1.78.
 */
namespace RENNOTIA
{
	public enum SGAspectRatio
	{
		Aspect5by4,
		Aspect4by3,
		Aspect3by2,
		Aspect16by10,
		Aspect16by9
	}
}
