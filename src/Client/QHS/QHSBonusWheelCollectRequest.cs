/*
 * Request to collect the bonus wheel for one player; the player id is written as "player" next to
 * the endpoint template.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSBonusWheelCollectRequest : QHSServerRequest
    {
        public QHSBonusWheelCollectRequest(int playerId) : base ("/bonus_wheel/collect/{player}")
        {
            Player = playerId;
        }

        [JsonProperty("player")]
        public int Player { get; private set; }
    }
}
