// Stand-in for the platform's WebView renderer: it renders and fetches nothing, but raises the
// WebView's navigation events, keeps its history and answers its requests as a phone's does.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuanoVik.Phone
{
    public class WebViewRenderer : IWebViewDelegate
    {
        static readonly ConditionalWeakTable<WebView, WebViewRenderer> renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();

        readonly WebView webView;
        readonly List<string> history = new List<string>();
        int index = -1;
        bool writingSource;

        WebViewRenderer(WebView webView)
        {
            this.webView = webView;
            var controller = (IWebViewController)webView;
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName && !writingSource)
                {
                    webView.Source?.Load(this);
                }
            };
            controller.GoBackRequested += (sender, e) => Move(-1, WebNavigationEvent.Back);
            controller.GoForwardRequested += (sender, e) => Move(1, WebNavigationEvent.Forward);
            controller.EvaluateJavaScriptRequested += script =>
            {
                // The script is only printed and always gives null, whereas a phone's web view
                // runs it and returns its result.
                Console.WriteLine("web: script " + script);
                return Task.FromResult<string>(null);
            };
        }

        public static WebViewRenderer Attach(WebView webView)
        {
            if (!renderers.TryGetValue(webView, out var renderer))
            {
                renderer = new WebViewRenderer(webView);
                renderers.Add(webView, renderer);
                webView.Source?.Load(renderer);
            }
            return renderer;
        }

        public void LoadUrl(string url) => Navigate(url, WebNavigationEvent.NewPage);

        public void LoadHtml(string html, string baseUrl)
        {
            // Only the base URL is printed: an HTML source raises no navigation events and adds no
            // history entry here, whereas a phone's web view loads and shows the page.
            Console.WriteLine("web: html page at " + baseUrl);
        }

        void Move(int step, WebNavigationEvent navigationEvent)
        {
            var target = index + step;
            if (target >= 0 && target < history.Count)
            {
                Navigate(history[target], navigationEvent);
            }
        }

        void Navigate(string url, WebNavigationEvent navigationEvent)
        {
            var controller = (IWebViewController)webView;
            var source = webView.Source as UrlWebViewSource;
            var writeBack = source?.Url != url;
            if (writeBack)
            {
                source = new UrlWebViewSource { Url = url };
            }
            var navigating = new WebNavigatingEventArgs(navigationEvent, source, url);
            controller.SendNavigating(navigating);
            if (navigating.Cancel)
            {
                return;
            }

            if (navigationEvent == WebNavigationEvent.NewPage)
            {
                history.RemoveRange(index + 1, history.Count - index - 1);
                history.Add(url);
                index++;
            }
            else
            {
                index += navigationEvent == WebNavigationEvent.Back ? -1 : 1;
            }
            controller.CanGoBack = index > 0;
            controller.CanGoForward = index < history.Count - 1;

            // A followed link's address is written back into Source without loading it again.
            if (writeBack)
            {
                writingSource = true;
                webView.SetValueFromRenderer(WebView.SourceProperty, source);
                writingSource = false;
            }

            var cookie = ((CookieJar)DependencyService.Get<ICookieJar>()).HeaderFor(url);
            Console.WriteLine("web: loaded " + url + " Cookie: " + (cookie == "" ? "(none)" : cookie));
            // Nothing is fetched, so every load reports Success whatever the address, whereas a
            // phone's load can fail.
            controller.SendNavigated(new WebNavigatedEventArgs(navigationEvent, source, url, WebNavigationResult.Success));
        }
    }
}
