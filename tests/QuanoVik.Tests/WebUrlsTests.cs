/*
 * Checks that the portal URL builder writes a device's id and platform into the query and rejects
 * a null device.
 */
using System;
using QuanoVik.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuanoVik.Tests
{
    public class WebUrlsTests
    {
        [Fact]
        public void PortalAddressLeavesANullPropertyEmptyAndRefusesNoDevice()
        {
            var url = WebUrls.GetZenvaRioUrl(new DeviceInformation { DeviceId = "id-1", DevicePlatform = "Android" });

            // No token was set, yet the azureToken parameter must still appear, with an empty
            // value.
            Assert.Equal("https://zenvario.example/?deviceId=id-1&devicePlatform=Android&azureToken=", url);
            Assert.Throws<ArgumentNullException>(() => WebUrls.GetZenvaRioUrl((DeviceInformation)null));
        }
    }
}
