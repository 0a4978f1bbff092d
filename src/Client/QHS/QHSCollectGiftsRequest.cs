/*
 * Builds the gift-accept endpoint path directly from its arguments: player 5 alone gives
 * /gifts/accept_all/5, and player 5 with gift index 2 gives /gifts/accept/5/2.
 */
using RENNOTIA.Client;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSCollectGiftsRequest : QHSServerRequest
    {

        const string EndPointPrefix = "/gifts/";

        public QHSCollectGiftsRequest(int playerId) : base(EndPointPrefix + "accept_all/" + playerId) //Collect all gifts
        {
        }

        public QHSCollectGiftsRequest(int playerId, int giftIndex) : base(EndPointPrefix + "accept/" + playerId + "/" + giftIndex) //Collect one gift
        {
        }
    }
}
