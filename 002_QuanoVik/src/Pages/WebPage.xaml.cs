/*
 * Hosts a WebView that shows a given URL in a modal page, with back, home and forward images
 * sharing one tap handler. On each navigation it shows either the navigation controls or a return
 * panel, depending on whether the target matches a particular domain. It remembers the previous
 * match so that an about:blank load right after a match keeps the panel shown. After each load it
 * hides the spinner and injects a script that strips target="_blank" from links. Errors in the
 * constructor and navigation handlers are reported to App Center Crashes instead of being thrown.
 */
using QuanoVik.Models;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuanoVik.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebPage : ContentPage
    {
        /// <summary>
        /// Set by each Navigating event to whether that target matched the domain, and read by the
        /// next Navigating event.
        /// </summary>
        bool lastLinkWasSolex = false;

        public WebPage(string url)
        {
            try
            {
                if (!url.Contains("://"))
                {
                    url = "https://" + url;
                }

                InitializeComponent();
                // The spinner stays visible until the Navigated handler clears it.
                SetLoading(true);
                wvPage.Source = url;

                // One recognizer is shared by all three images, and the handler tells them apart
                // by StyleId.
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += WebNavigationButton_Tapped;
                imgBack.GestureRecognizers.Add(tapGestureRecognizer);
                imgHome.GestureRecognizers.Add(tapGestureRecognizer);
                imgForward.GestureRecognizers.Add(tapGestureRecognizer);
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private async void WebNavigationButton_Tapped(object sender, EventArgs e)
        {
            Image item = sender as Image;

            if (item == null)
                return;

            // StyleId must equal one of these literal strings; any other value does nothing.
            switch (item.StyleId)
            {
                case "imgBack":
                    wvPage.GoBack();
                    break;
                case "imgHome":
                    // Home closes this page, so the page must have been pushed modally.
                    await Navigation.PopModalAsync();
                    break;
                case "imgForward":
                    wvPage.GoForward();
                    break;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            (Application.Current.MainPage as NavigationPage).BarBackgroundColor = (Color)Application.Current.Resources["Pantone339C"];
        }

        private void WvPage_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                App.SetAppVersionCookie();

                string targetUrl = e.Url.ToLower();
                string thisUrl = ((sender as WebView ?? wvPage).Source as UrlWebViewSource).Url.ToLower();

                bool isZenvaRioDomain = targetUrl.Contains("zenvario");
                bool isLogOut = targetUrl.Contains("account/signout");

                // Matching is a substring test on the lower-cased URL, so any URL containing this
                // text counts.
                bool isSolex = targetUrl.Contains("solex.com");
                bool isAboutBlank = targetUrl.Contains("about:blank");


                // Example: a matching URL sets the flag true; a following about:blank sees the
                // flag and keeps the panel; a second about:blank sees the flag now false and
                // restores the controls.
                if (isSolex || (isAboutBlank && lastLinkWasSolex))
                {
                    gridNavigationControls.IsVisible = false;
                    frmReturnToZenvaRioContainer.IsVisible = true;
                }
                else
                {
                    gridNavigationControls.IsVisible = true;
                    frmReturnToZenvaRioContainer.IsVisible = false;
                }

                lastLinkWasSolex = isSolex;
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private async void WvPage_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                // Every 500 ms the script removes target="_blank" so those links load in this
                // WebView; it is injected after every completed navigation.
                string script = "setInterval(function () { var elements = document.querySelectorAll('[target=\"_blank\"]'); for (var i = 0; i < elements.length; i++){ elements[i].removeAttribute('target'); }}, 500);";

                // The spinner is hidden before the script is awaited, so a slow or failing
                // evaluation does not keep it visible.
                SetLoading(false);
                await wvPage.EvaluateJavaScriptAsync(script);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private void SetLoading(bool loading)
        {
            loadingSpinner.IsVisible = loading;
        }

        private async void ReturnButton_Clicked(object sender, EventArgs e)
        {
            // Shown before the await; Navigated hides it once the new source loads. Exceptions
            // here are not caught.
            SetLoading(true);
            wvPage.Source = WebUrls.GetZenvaRioUrl(await App.GetDeviceInformation());
        }
    }
}
