/*
 * Starts the Xamarin.Forms app and wires up App Center. The constructor registers the component
 * license, starts version tracking, writes a version cookie and shows the main page inside
 * navigation. OnStart hooks the push handler, starts analytics, crash and push services, and logs
 * a start event with the install id. Incoming pushes are logged and can open the portal through
 * the main page.
 */
using QuanoVik.Models;
using QuanoVik.Pages;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Push;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Syncfusion.Licensing;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuanoVik
{
  public partial class App : Application
  {
    public static void SetAppVersionCookie()
    {
      // The value joins the version and the tick count, for example "1.4.0 638000000000000000".
      // The cookie lasts a year, and the leading-dot domain covers its subdomains.
      var appVersionCookie = new Cookie
      {
        Name = "ZenvaRioAppVersion",
        Value = VersionTracking.CurrentVersion + " " + DateTime.Now.Ticks.ToString(),
        Expires = DateTime.Now.AddYears(1),
        Domain = ".lender.example",
        Path = "/"
      };

      // If no platform cookie jar is registered, the cookie is skipped and the miss is reported as
      // an analytics event instead.
      var cookieJar = DependencyService.Get<ICookieJar>();
      if (cookieJar != null)
      {
        cookieJar.AddCookie(appVersionCookie);
      }
      else
      {
        Analytics.TrackEvent("Could not retrieve cookie jar, cannot set app version cookie", new Dictionary<string, string>
        {
          { "appVersion", VersionTracking.CurrentVersion }
        });
      }
    }

    public static async Task<DeviceInformation> GetDeviceInformation()
    {
      // The install-id task starts before the secure storage read, so both lookups overlap.
      var getDeviceIdTask = AppCenter.GetInstallIdAsync();
      var azureToken = await SecureStorage.GetAsync("AzureToken");
      var deviceId = (await getDeviceIdTask).ToString() ?? string.Empty;
      var devicePlatform = Device.RuntimePlatform;

      return new DeviceInformation
      {
        DeviceId = deviceId,
        DevicePlatform = devicePlatform,
        AzurePushToken = azureToken
      };
    }

    public App()
    {
      // Syncfusion license registration. This must be done before InitializeComponent.
      SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

      // Tracking must run before SetAppVersionCookie, which reads CurrentVersion.
      VersionTracking.Track();
      App.SetAppVersionCookie();
      InitializeComponent();

      MainPage = new NavigationPage(new MainPage());
    }

    protected override void OnStart()
    {
      // Subscribing only before App Center is configured keeps a repeated OnStart from attaching
      // the handler twice.
      if (!AppCenter.Configured)
      {
        Push.PushNotificationReceived += PushNotification_Received;
      }
      AppCenter.Start("android=YOUR_ANDROID_APP_SECRET;ios=YOUR_IOS_APP_SECRET",
                  typeof(Analytics),
                  typeof(Crashes),
                  typeof(Push));

      var deviceId = AppCenter.GetInstallIdAsync().Result.ToString();
      Analytics.TrackEvent("App started", new Dictionary<string, string> { {
          "device-id",
          deviceId
        }, {
          "device-platform",
          Device.RuntimePlatform
        }}
      );
    }

    protected override void OnSleep()
    {
    }

    protected override void OnResume()
    {
    }

    async private void PushNotification_Received(object sender, PushNotificationReceivedEventArgs e)
    {
      var message = "Push notification received:\n\tNotification title: " + e.Title + "\n\tMessage: " + e.Message;

      if (e.CustomData != null)
      {
        message += "\n\tCustom data:\n";
        // Each custom data pair adds a tab-indented "key : value" line to the message.
        foreach (var key in e.CustomData.Keys)
        {
          message += "\t\t" + key + " : " + e.CustomData[key] + "\n";
        }

        // The portal opens only when the custom data holds "openZenvaRio" set to exactly "true".
        if (e.CustomData.Keys.Contains("openZenvaRio") && e.CustomData["openZenvaRio"] == "true")
        {
          await Pages.MainPage.Current.OpenZenvaRio();
        }
      }

      Analytics.TrackEvent("Push Notification Received", e.CustomData);
    }
  }
}
