namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// Marks the views that show progressive rewards; each listens for QHSUpdateProgressiveRewardsEvent.
	/// </summary>
	public interface IQHSProgressiveReward
	{
	}
}
