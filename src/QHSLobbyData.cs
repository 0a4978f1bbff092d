/*
 * Lobby view that copies the slot list and promotion cube out of a lobby response.
 */
using RENNOTIA.Client.QHS;

public class QHSLobbyData
{
    public QHSLobbyData(QHSLobbyResponse response)
    {
        // Takes the array reference from the response, so both objects point to the same array.
        this.Slots = response.Slots;
        this.PromotionCubeData = response.PromotionCubeData;
    }

    public QHSSlotData[] Slots { get; private set; }
    public QHSPromotionCubeData PromotionCubeData { get; private set; }
}
