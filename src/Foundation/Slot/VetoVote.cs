/*
 * A single veto vote; ALLOW is 0 and is therefore the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum VetoVote
	{
		ALLOW = 0,
		DENY = 1,
		ABSTAIN = 2
	}
}
