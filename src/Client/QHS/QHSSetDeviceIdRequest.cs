/*
 * Request that links the device advertising identifier to the device UUID, both read from the
 * global client at construction. The cast throws InvalidCastException unless the device service is
 * a QHSDeviceService. Both JSON names match the endpoint placeholders.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSSetDeviceIdRequest : QHSServerRequest
    {
        [JsonProperty ("device_id")]
        private string deviceId { get; set;}

        [JsonProperty ("guest_id")]
        private string guestId { get; set;}

        public QHSSetDeviceIdRequest () : base ("/player/set_fallback/{device_id}/{guest_id}")
        {
            var client = SGGlobals.Instance.GetClient<IQHSClient>();

            deviceId = ((QHSDeviceService)client.Device).DeviceAdvertisingIdentifier;
            guestId = client.Device.UUID;
        }
    }
}
