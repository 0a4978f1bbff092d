/*
 * Player record read from JSON, holding first name, level, experience, next-level experience, max
 * level and credits with bonus, plus a Facebook id and friend image fields that have no JSON key.
 * Max level, experience and next-level experience are mapped through private backing fields
 * exposed by plain properties.
 */
using Newtonsoft.Json;
using IFacebook;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSBasePlayerInfoData : SGPlayer, ISGPlayer, IQHSBasePlayerInfoData
    {
        public QHSBasePlayerInfoData() : base() { }

        /// <summary>
        /// Creates new Level, Xp and NextLevelXp event objects and copies only their Value, so the
        /// copy never shares those objects with the source, while the texture is a shared
        /// reference. FriendsImageURL and CreditsWithBonus are not copied, and a null Level, Xp or
        /// NextLevelXp in other throws.
        /// </summary>
        public QHSBasePlayerInfoData(QHSBasePlayerInfoData other)
        {
            // Copy params from base into derived object
            FirstName = other.FirstName;
            FriendsImage = other.FriendsImage;
            FacebookId = other.FacebookId;
            Level = new SGUIntPropertyChangedEvent();
            Level.Value = other.Level.Value;
            Xp = new SGLongPropertyChangedEvent();
            Xp.Value = other.Xp.Value;
            NextLevelXp = new SGLongPropertyChangedEvent();
            NextLevelXp.Value = other.NextLevelXp.Value;
            MaxLevel = other.MaxLevel;
        }


        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        public Texture2D FriendsImage { get; set; }

        public string FriendsImageURL { get; set; }

        public virtual string FacebookId { get; set; }

        [JsonProperty("level")]
        public SGUIntPropertyChangedEvent Level { get; set; }

        [JsonProperty("max_level")]
        private uint mMaxLevel;
        public uint MaxLevel
        {
            get { return mMaxLevel; }
            set { mMaxLevel = value; }
        }

        [JsonProperty("experience")]
        private SGLongPropertyChangedEvent mXp;
        public SGLongPropertyChangedEvent Xp
        {
            get { return mXp; }
            set { mXp = value; }
        }

        [JsonProperty("next_level_xp")]
        private SGLongPropertyChangedEvent mNextLevelXp;
        public SGLongPropertyChangedEvent NextLevelXp
        {
            get { return mNextLevelXp; }
            set { mNextLevelXp = value; }
        }

        [JsonProperty("credits_with_bonus")]
        public long CreditsWithBonus { get; protected set; }
    }
}
