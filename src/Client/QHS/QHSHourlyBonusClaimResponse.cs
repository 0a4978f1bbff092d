/*
 * Declares no members of its own, so a hourly bonus claim is read through the inherited response
 * fields.
 */
namespace RENNOTIA.Client.QHS
{
	public class QHSHourlyBonusClaimResponse : QHSServerResponse
	{

	}
}
