using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Push;
using QuanoVik.Models;
using QuanoVik.Pages;
using QuanoVik.Pages.Partial;
using QuanoVik.Phone;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace QuanoVik.Tests
{
    /// <summary>
    /// Each test starts the app on the stand-in phone, as its Main does.
    /// </summary>
    public class PhoneTests
    {
        readonly StringWriter output = new StringWriter();

        public PhoneTests()
        {
            Console.SetOut(output);
            AppCenter.Reset();
            Program.Launch();
        }

        /// <summary>
        /// Gives null when the wvPage view holds no URL source.
        /// </summary>
        static string Address(Page page) => (page.FindByName<WebView>("wvPage").Source as UrlWebViewSource)?.Url;

        /// <summary>
        /// The expected portal address is rebuilt from the current device information, the same
        /// input the app uses.
        /// </summary>
        static string PortalAddress() => WebUrls.GetZenvaRioUrl(App.GetDeviceInformation().Result);

        [Fact]
        public void LaunchShowsTheWelcomePageWithTheVersionCookieAndAnUnlicensedKey()
        {
            var page = Assert.IsType<MainPage>(Program.TopPage);
            Assert.IsType<NavigationPage>(Program.App.MainPage);
            Assert.Equal("Get Started", page.FindByName<Button>("btnApplyNow").Text);
            Assert.Equal("Log In", page.FindByName<Button>("btnCheckFileStatus").Text);

            // Launch must already have put the version cookie in the shared jar. Its value must
            // begin with the app assembly's version followed by a space.
            var cookie = Program.CookieJar.Cookies.GetCookies(new Uri("https://portal.lender.example/"))["ZenvaRioAppVersion"];
            Assert.StartsWith(typeof(App).Assembly.GetName().Version + " ", cookie.Value);
            Assert.Contains("licence key refused", output.ToString());
        }

        [Fact]
        public async Task StartTracksTheDeviceAndAttachesThePushHandlerOnce()
        {
            // Single fails if Start tracked the started event more than once since the reset.
            var started = Analytics.Events.Single(e => e.Key == "App started").Value;
            Assert.Equal((await AppCenter.GetInstallIdAsync()).ToString(), started["device-id"]);
            Assert.Equal("Android", started["device-platform"]);

            // A second Start must not attach a second push handler, so one delivery still yields
            // exactly one tracked event.
            Program.App.SendStart();
            Assert.True(Push.Deliver("Title", "Message", null));
            Assert.Single(Analytics.Events, e => e.Key == "Push Notification Received");
        }

        [Fact]
        public async Task GetStartedOpensTheApplyAddressAndTracksItWithoutTheToken()
        {
            // Launch stored the push token under this same key, so overwriting it before the tap
            // makes the address carry token-1.
            await SecureStorage.SetAsync("AzureToken", "token-1");
            Program.Execute("tap Get Started");

            var deviceId = await AppCenter.GetInstallIdAsync();
            Assert.EndsWith("?deviceId=" + deviceId + "&devicePlatform=Android&azureToken=token-1", Address(Program.TopPage));
            var tracked = Analytics.Events.Single(e => e.Key == "Get Started Clicked").Value;
            // The tracked url ends at the empty token parameter, so the event records the address
            // without the token's value.
            Assert.EndsWith("&azureToken=", tracked["url"]);
        }

        [Fact]
        public void LogInOpensThePortalAndTakesTapsAgain()
        {
            Program.Execute("tap Log In");
            Assert.Equal(PortalAddress(), Address(Program.TopPage));

            // The home image on the web page returns to the main page, after which Log In must
            // still respond and be counted a second time.
            Program.Execute("tap imgHome");
            Program.Execute("tap Log In");
            Assert.IsType<WebPage>(Program.TopPage);
            Assert.Equal(2, Analytics.Events.Count(e => e.Key == "Log In Clicked"));
        }

        [Fact]
        public void PushOpensThePortalOnlyForOpenZenvaRioTrue()
        {
            // Only the lowercase value true opens the portal; the capitalised one leaves the main
            // page on top, though both pushes are tracked.
            Program.Execute("push Hello | Open | openZenvaRio=True");
            Assert.IsType<MainPage>(Program.TopPage);

            Program.Execute("push Hello | Open | openZenvaRio=true");
            Assert.Equal(PortalAddress(), Address(Program.TopPage));
            Assert.Equal(2, Analytics.Events.Count(e => e.Key == "Push Notification Received"));
        }

        [Fact]
        public async Task WebPageAddsTheSchemeAndSwapsItsBarForSolexPages()
        {
            // The address has no scheme, and the page must prefix https before loading it.
            await Program.App.MainPage.Navigation.PushModalAsync(new WebPage("www.lender.example"));
            var page = Program.TopPage;
            Assert.Equal("https://www.lender.example", Address(page));
            Assert.False(page.FindByName<LoadingSpinner>("loadingSpinner").IsVisible);
            Assert.Equal(Color.FromHex("#16AF8C"), ((NavigationPage)Program.App.MainPage).BarBackgroundColor);
            Assert.Contains("web: loaded https://www.lender.example Cookie: ZenvaRioAppVersion=", output.ToString());

            var grid = page.FindByName<Grid>("gridNavigationControls");
            var returnFrame = page.FindByName<Frame>("frmReturnToZenvaRioContainer");
            // The other site's page, and about:blank reached after it, show the return frame and
            // hide the navigation grid. An address on the lender's own site brings the grid back.
            Program.Execute("open https://www.solex.com/rates");
            Assert.True(returnFrame.IsVisible && !grid.IsVisible);
            Program.Execute("open about:blank");
            Assert.True(returnFrame.IsVisible && !grid.IsVisible);
            Program.Execute("open https://www.lender.example/faq");
            Assert.True(grid.IsVisible && !returnFrame.IsVisible);

            // The history now holds the first address, the other site's page, about:blank and the
            // faq page, so one step back lands on about:blank.
            Program.Execute("tap imgBack");
            Assert.Equal("about:blank", Address(page));
            Program.Execute("tap imgHome");
            Assert.IsType<MainPage>(Program.TopPage);
        }

        [Fact]
        public void ReturnToZenvaRioLoadsThePortalAgain()
        {
            Program.Execute("tap Log In");
            Program.Execute("open https://www.solex.com/rates");
            // After leaving for the other site, the return button must reload the portal address
            // and hide its frame again.
            Program.Execute("tap Return to ZenvaRio");

            Assert.Equal(PortalAddress(), Address(Program.TopPage));
            Assert.False(Program.TopPage.FindByName<Frame>("frmReturnToZenvaRioContainer").IsVisible);
        }

        [Fact]
        public void TheRegisteredPushTokenReachesTheAppAndTheHubNotifiesItsTagOnly()
        {
            Program.Execute("tap Get Started");
            Assert.EndsWith("&azureToken=" + PushService.Token, Address(Program.TopPage));

            // Only the Android-tagged send may reach this phone's registration, so exactly one
            // notification line appears.
            Program.Execute("hub ZenvaRio-Android | Your documents are ready");
            Program.Execute("hub ZenvaRio-iOS | Not for this phone");
            Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("notification "));
            Assert.Contains("notification [ZenvaRioChannel] Your documents are ready", output.ToString());
        }

        [Fact]
        public void LoadingSpinnerShowsTheBundledPageWithThePlatformBaseUrl()
        {
            var source = Assert.IsType<HtmlWebViewSource>(new LoadingSpinner().FindByName<WebView>("wvLoadingSpinner").Source);

            Assert.Contains("class=\"spinner\"", source.Html);
            Assert.Equal(new Uri(AppContext.BaseDirectory).AbsoluteUri, source.BaseUrl);
        }
    }
}
