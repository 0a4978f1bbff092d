/*
 * UnityEvent subclass carrying one lucky chest mission's data, set in the constructor and
 * read-only to outside code.
 */
using RENNOTIA;
using RENNOTIA.Client.QHS;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS.Services
{
    public class QHSUpdateLuckyChestMissionEvent : UnityEvent
    {
        public QHSMissionData MissionData { get; private set; }

        public QHSUpdateLuckyChestMissionEvent(QHSMissionData missionData)
        {
            MissionData = missionData;
        }
    }
}
