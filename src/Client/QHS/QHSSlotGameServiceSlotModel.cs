/*
 * Combines a server slot record with local slot game info into one model. The constructor copies
 * the track, loader, bars and unlock asset names from the slot record. It also derives AssetName
 * from the last segment of the info's prefab resources path. Id reads the info's ID and Name reads
 * the slot record's name.
 */
using Newtonsoft.Json;

using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSSlotGameServiceSlotModel :IQHSSlotGameServiceSlotModel
	{
        public QHSSlotGameServiceSlotModel(QHSSlotData data, SGSlotGameInfo info)
        {
            SlotData = data;
            SlotInfo = info;
            AssetName = info.SlotPrefabResourcesPath;

            if (AssetName.Contains("/"))
            {
                // Worked example: for "Slots/Prefabs/Dragon" the last slash is at 13, so index is
                // 14 and Substring(14, 6) gives "Dragon". A path ending in "/" gives an empty
                // name.
                int index = AssetName.LastIndexOf("/") + 1;
                AssetName = AssetName.Substring(index, AssetName.Length - index);
            }

            TrackAssetName = data.TrackAsset;
            LoaderAssetName = data.LoaderAsset;
            SlotBarsAssetName = data.SlotBarsAsset;
            UnlockSlotAssetName = data.UnlockSlotAsset;
        }

        public int Id
        {
            get
            {
                return (SlotInfo != null) ? SlotInfo.ID : -1;
            }
        }

        public string TrackAssetName { get; private set; }

        public string LoaderAssetName { get; private set; }
        
        public string SlotBarsAssetName { get; private set; }
        
        public string UnlockSlotAssetName { get; private set; }
        
        public SGSlotGameInfo SlotInfo { get; private set; }
     
        /// <summary>
        /// Replacing SlotData later changes Name, but not the asset names copied in the
        /// constructor.
        /// </summary>
        public QHSSlotData SlotData { get; set; }

        public string Name 
        { 
            get
            {
                return SlotData.Name;
            }
        }

        public string AssetName { get; private set; }
    }
}
