/*
 * Builds a query-string URL from a device's identifier, platform and push token, where the object
 * overload rejects null and passes its three properties to the string overload.
 */
using System;

namespace QuanoVik.Models
{
    public static class WebUrls
    {
        public static string GetZenvaRioUrl(string deviceId,
            string devicePlatform,
            string azureToken)
        {
            // Each placeholder is swapped for its argument in turn, and a null argument removes
            // its placeholder, leaving that parameter empty.
            return @"https://zenvario.example/?deviceId=%%deviceId%%&devicePlatform=%%devicePlatform%%&azureToken=%%azureToken%%"
                .Replace("%%deviceId%%", deviceId)
                .Replace("%%devicePlatform%%", devicePlatform)
                .Replace("%%azureToken%%", azureToken);
        }

        public static string GetZenvaRioUrl(DeviceInformation deviceInformation)
        {
            if (deviceInformation == null)
            {
                throw new ArgumentNullException(nameof(deviceInformation));
            }

            return GetZenvaRioUrl(deviceInformation.DeviceId,
                deviceInformation.DevicePlatform,
                deviceInformation.AzurePushToken);
        }
    }
}
