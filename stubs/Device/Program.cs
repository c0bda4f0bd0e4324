// Stand-in for the phone and its platform project: it registers the push token with the
// notification hub, starts QuanoVik and shows its pages, then takes the user's taps and links, App
// Center's pushes and the hub's sends as commands on standard input, one a line, and prints the
// screen as text after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AppCenter.Push;
using QuanoVik.AzureNotificationHub;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuanoVik.Phone
{
    public static class Program
    {
        static bool platformReady;

        public static App App { get; private set; }

        public static CookieJar CookieJar { get; } = new CookieJar();

        public static void Main()
        {
            Launch();
            Run(Console.In);
        }

        /// <summary>
        /// Sets the platform up, creates the app, sends Start and shows its main page.
        /// </summary>
        public static App Launch()
        {
            if (!platformReady)
            {
                var platform = new PlatformServices();
                Device.PlatformServices = platform;
                DependencyService.RegisterSingleton<Xamarin.Forms.Internals.ISystemResourcesProvider>(platform);
                DependencyService.RegisterSingleton<ICookieJar>(CookieJar);
                DependencyService.RegisterSingleton<IBaseUrl>(new BaseUrl());
                PushService.MessageReceived += ShowNotification;
                platformReady = true;
            }
            RegisterWithNotificationHub(PushService.Token);

            App = new App();
            // Only modal pages and the main page are shown here. A page pushed any other way gets
            // no Appearing call from this stub and no renderer for its web views, whereas a phone
            // renders every page it displays.
            App.ModalPushed += (sender, e) => Show(e.Modal);
            App.SendStart();
            Show(App.MainPage);
            PrintScreen();
            return App;
        }

        public static void Run(TextReader commands)
        {
            string line;
            while ((line = commands.ReadLine()) != null)
            {
                Execute(line);
            }
        }

        public static void Execute(string line)
        {
            Console.WriteLine("> " + line);
            var command = line.Trim().Split(new[] { ' ' }, 2);
            var argument = command.Length > 1 ? command[1].Trim() : "";
            switch (command[0])
            {
                case "tap":
                    Tap(argument);
                    break;
                case "open":
                    var webView = Elements(TopPage).OfType<WebView>().FirstOrDefault(w => w.Source is UrlWebViewSource);
                    if (webView == null)
                    {
                        Console.WriteLine("no web page to follow a link in");
                        break;
                    }
                    WebViewRenderer.Attach(webView).LoadUrl(argument);
                    break;
                case "push":
                    var parts = argument.Split(new[] { '|' }, 3).Select(part => part.Trim()).ToArray();
                    var customData = parts.Length < 3 ? null : parts[2].Split(',')
                        .Select(pair => pair.Split(new[] { '=' }, 2))
                        .ToDictionary(pair => pair[0].Trim(), pair => pair.Length > 1 ? pair[1].Trim() : "");
                    if (!Push.Deliver(parts[0], parts.Length > 1 ? parts[1] : "", customData))
                    {
                        Console.WriteLine("push not delivered: Push is not started");
                    }
                    break;
                case "hub":
                    var hubParts = argument.Split(new[] { '|' }, 2).Select(part => part.Trim()).ToArray();
                    if (NotificationHub.Send(AppConstants.NotificationHubName, hubParts[0], hubParts.Length > 1 ? hubParts[1] : "") == 0)
                    {
                        Console.WriteLine("hub: no registration with tag " + hubParts[0]);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
            PrintScreen();
        }

        /// <summary>
        /// The platform project's part: keeps the push token for the app and registers it with the hub.
        /// </summary>
        static void RegisterWithNotificationHub(string token)
        {
            SecureStorage.SetAsync("AzureToken", token).Wait();
            Console.WriteLine(AppConstants.DebugTag + ": push token kept as AzureToken");
            var hub = new NotificationHub(AppConstants.NotificationHubName, AppConstants.ListenConnectionString);
            hub.RegisterTemplate(token, AppConstants.FCMTemplateBody, AppConstants.AndroidSubscriptionTags);
            Console.WriteLine(AppConstants.DebugTag + ": template registered with " + AppConstants.NotificationHubName + " at " + hub.Endpoint
                + " (" + hub.SharedAccessKeyName + ") for " + string.Join(", ", AppConstants.AndroidSubscriptionTags));
        }

        /// <summary>
        /// The platform project's message handler: shows the message as a notification on the app's channel.
        /// </summary>
        static void ShowNotification(string body)
        {
            var message = JsonDocument.Parse(body).RootElement.GetProperty("data").GetProperty("message").GetString();
            Console.WriteLine("notification [" + AppConstants.NotificationChannelName + "] " + message);
        }

        /// <summary>
        /// The top modal page, else the navigation page's current page.
        /// </summary>
        public static Page TopPage
        {
            get
            {
                return App.MainPage.Navigation.ModalStack.LastOrDefault()
                    ?? (App.MainPage as NavigationPage)?.CurrentPage
                    ?? App.MainPage;
            }
        }

        static void Show(Page page)
        {
            page.SendAppearing();
            // A web view gets a renderer only when its page is shown, or when the open command
            // attaches one. A web view added to a page after that loads nothing here, whereas a
            // phone renders it when it is added.
            foreach (var webView in Elements(page, true).OfType<WebView>().ToList())
            {
                WebViewRenderer.Attach(webView);
            }
        }

        static void Tap(string name)
        {
            var elements = Elements(TopPage).ToList();
            var element = elements.FirstOrDefault(e => e.StyleId == name)
                ?? elements.OfType<Button>().FirstOrDefault(b => b.Text == name);
            if (element == null)
            {
                Console.WriteLine("no " + name + " on the page");
            }
            else if (element.InputTransparent || !element.IsEnabled)
            {
                Console.WriteLine(name + " takes no taps");
            }
            else if (element is Button button)
            {
                button.SendClicked();
            }
            else if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                {
                    recognizer.SendTapped(view);
                }
            }
            else
            {
                Console.WriteLine(name + " takes no taps");
            }
        }

        /// <summary>
        /// The visible elements on a page, or all of them, in the order the page holds them.
        /// </summary>
        static IEnumerable<VisualElement> Elements(Element parent, bool hidden = false)
        {
            foreach (var child in ((IElementController)parent).LogicalChildren.OfType<VisualElement>())
            {
                if (!child.IsVisible && !hidden)
                {
                    continue;
                }
                yield return child;
                foreach (var descendant in Elements(child, hidden))
                {
                    yield return descendant;
                }
            }
        }

        public static void PrintScreen()
        {
            var page = TopPage;
            Console.WriteLine("[" + page.GetType().Name + "]");
            foreach (var element in Elements(page))
            {
                switch (element)
                {
                    case Label label:
                        Console.WriteLine("  label: " + label.Text);
                        break;
                    case Button button:
                        Console.WriteLine("  button: " + button.Text);
                        break;
                    case Image image:
                        Console.WriteLine("  image: " + (image.StyleId ?? (image.Source as FileImageSource)?.File));
                        break;
                    case WebView webView when webView.Source is HtmlWebViewSource html:
                        Console.WriteLine("  web: html at " + html.BaseUrl);
                        break;
                    case WebView webView:
                        Console.WriteLine("  web: " + (webView.Source as UrlWebViewSource)?.Url);
                        break;
                }
            }
        }
    }
}
