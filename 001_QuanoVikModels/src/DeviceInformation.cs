/*
 * Groups a device's identifier, platform and push token as one object.
 */
namespace QuanoVik.Models
{
    public class DeviceInformation
    {
        public string DeviceId { get; set; }
        public string DevicePlatform { get; set; }
        public string AzurePushToken { get; set; }
    }
}
