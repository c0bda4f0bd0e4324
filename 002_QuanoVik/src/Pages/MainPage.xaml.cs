/*
 * Code-behind for the main page, whose two buttons each open a modal WebPage. The apply button
 * fills a URL template with the install id, runtime platform and a stored token, then logs an
 * analytics event whose URL copy leaves the token blank. The status button blocks taps while
 * OpenZenvaRio builds a URL from device information, and errors go to Crashes rather than
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using QuanoVik.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuanoVik.Pages
{
    public partial class MainPage : ContentPage
    {
		public static MainPage Current { get; private set; }

        public MainPage()
        {
            InitializeComponent();

            // Current always points to the most recently constructed page, because each
            // construction overwrites it.
            Current = this;
        }

        private async void BtnApplyNow_Clicked(object sender, System.EventArgs e)
        {
            // placeholderUrl has three strings that will be replaced with device id, device platform, and azure token
            string placeholderUrl = "https://apply.valnozo.example/profile?deviceId=%%deviceId%%&devicePlatform=%%devicePlatform%%&azureToken=%%azureToken%%";

            Guid? deviceId = await AppCenter.GetInstallIdAsync();
            string devicePlatform = Device.RuntimePlatform;
            // A missing token becomes an empty string, which leaves the azureToken query value
            // blank.
            string azureToken = await SecureStorage.GetAsync("AzureToken") ?? string.Empty;

            string url = placeholderUrl
                    .Replace("%%deviceId%%", deviceId.ToString())
                    .Replace("%%devicePlatform%%", devicePlatform)
                    .Replace("%%azureToken%%", azureToken);

            // This URL matches url except that the token is blanked, so the analytics event below
            // never carries it.
            string trackedUrl = placeholderUrl
                    .Replace("%%deviceId%%", deviceId.ToString())
                    .Replace("%%devicePlatform%%", devicePlatform)
                    .Replace("%%azureToken%%", string.Empty);

            await Navigation.PushModalAsync(new WebPage(url));
            Analytics.TrackEvent("Get Started Clicked", new Dictionary<string, string> {
                     { "url", trackedUrl },
                     { "Device ID", deviceId.ToString() },
                     { "Device Platform", devicePlatform }
            });
        }

		private async void BtnCheckFileStatus_Clicked(object sender, System.EventArgs e)
		{
			// The button ignores taps until the await finishes, so repeated taps cannot push
			// several modal pages.
			btnCheckFileStatus.InputTransparent = true;
			await OpenZenvaRio();
			Analytics.TrackEvent("Log In Clicked");
			btnCheckFileStatus.InputTransparent = false;
		}

		public async Task OpenZenvaRio()
		{
			try
			{
				string url = WebUrls.GetZenvaRioUrl(await App.GetDeviceInformation());
				await Navigation.PushModalAsync(new WebPage(url));
			}
			catch (Exception e)
			{
				Crashes.TrackError(e);
			}
		}
    }
}
