/*
 * Declares no members of its own; callers read the inherited player, shop, status and feature
 * fields.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSNewLuckyChestMissionResponse : QHSServerResponse
	{
	}
}
