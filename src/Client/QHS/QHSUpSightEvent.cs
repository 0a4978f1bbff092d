#region

using System.Collections.Generic;

using Newtonsoft.Json;


#endregion

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Base for every analytics event: a subclass supplies the event name, the flat key/value
    /// fields and an optional JSON payload, and BuildDictionary combines them into one string
    /// dictionary.
    /// </summary>
    public abstract class QHSUpSightEvent<T> : IQHSAnalyticEvent where T : QHSUpSightEventJsonData
    {
        private const string EXTRA_JSON_DATA_KEY = "data";

        protected IQHSPlayerInfoData PlayerInfoData;
        protected Dictionary<string, string> mDictionary;

        /**  IQHSAnalyticEvent  */

        public abstract string mEventName { get; }

        /** some class might not have extra data, inherit and return null, otherwise, return intialized json data */
        protected abstract T CreateExtraDataClass();

        /**  fill the basic info here, if data is there, add to the same dictionary with key "data" */
        protected abstract void FillDictionary(Dictionary<string, string> dictionary);

        /**  IQHSAnalyticEvent  */

        public QHSUpSightEvent()
        {
            // The client and player info are taken from the global singleton at construction, so
            // an event can only be created once that client is registered.
            Client = SGSingleton<SGGlobals>.Instance.GetClient<IQHSClient>();
            PlayerInfoData = Client.Account.PlayerInfo;
            Dictionary = new Dictionary<string, string>();
        }

        protected T ExtraData { get; set; }

        protected IQHSClient Client { get; private set; }

        public string EventName
        {
            get
            {
                return mEventName;
            }
        }

        public Dictionary<string, string> Dictionary
        {
            get
            {
                return mDictionary;
            }
            set
            {
                mDictionary = value;
            }
        }

        /// <summary>
        /// The same dictionary instance is cleared and refilled on every call, so a caller that
        /// kept an earlier result sees it change on the next build.
        /// </summary>
        public Dictionary<string, string> BuildDictionary()
        {
            //  just in case clean first
            Dictionary.Clear();

            // this is basic info, internal
            FillDictionary(Dictionary);

            // this is data for the event
            T jsonData = CreateExtraDataClass();
            // A null payload means the event has no "data" entry at all. A non-null one is
            // serialized to a JSON string stored under "data", so a subclass must not add that key
            // itself or Add will throw.
            if (jsonData != null)
            {
                Dictionary.Add(EXTRA_JSON_DATA_KEY, JsonConvert.SerializeObject(jsonData));
            }

            return Dictionary;
        }
    }
}
