/*
 * Two gradient modes: Global (0) and Local (1).
 */
namespace RENNOTIA.Client.QHS
{
	public enum GradientMode {
        Global,
        Local
    }
}
