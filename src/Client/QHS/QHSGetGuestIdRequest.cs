/*
 * Guest-id lookup request that sends the device advertising identifier, taken from the global
 * client at construction. The cast throws InvalidCastException if the device service is not a
 * QHSDeviceService.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSGetGuestIdRequest : QHSServerRequest
    {
        [JsonProperty("device_id")]
        private string deviceId;

        public QHSGetGuestIdRequest () : base ("/player/get_fallback/{device_id}")
        {
            var client = SGGlobals.Instance.GetClient<IQHSClient>();
            deviceId = ((QHSDeviceService)client.Device).DeviceAdvertisingIdentifier;
        }
    }
}
