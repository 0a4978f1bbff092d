/*
 * Holds the social zone's two request lists, gift collections and invites, as settable properties.
 * The class has no OptIn marking and the properties have no JsonProperty, so Json.NET binds them
 * by property name.
 */
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.Features;
using UnityEngine;
using RENNOTIA.Client.QHS;
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.Features
{
    public class QHSSocialZoneFeatureData
    {
        public QHSSocialZoneFeatureData()
        {
        }

        public QHSGiftRequestsData CollectGiftData
        {
            get;
            set;
        }

        public QHSInvitesRequestsData InvitesData
        {
            get;
            set;
        }
    }
}
