// Stand-in for the phone's platform: Xamarin.Forms' platform services and system resources, and
// the app's platform hooks (cookie jar, bundled-content folder) as a phone head registers them.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuanoVik.Phone
{
    class PlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        /// <summary>
        /// This stub always reports Android, whatever machine runs it.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// The action runs at once on the calling thread, whereas a phone's platform queues it for
        /// the main thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Header: return 14;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>
        /// Every member from here on throws NotSupportedException, whereas a phone's platform
        /// services carry them out.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    /// <summary>
    /// The device's web cookie store, which its web views send cookies from.
    /// </summary>
    public class CookieJar : ICookieJar
    {
        public CookieContainer Cookies { get; } = new CookieContainer();

        public void AddCookie(Cookie cookie) => Cookies.Add(cookie);

        public string HeaderFor(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http") ? Cookies.GetCookieHeader(uri) : "";
        }
    }

    /// <summary>
    /// The device's bundled-content folder.
    /// </summary>
    class BaseUrl : IBaseUrl
    {
        public string Get() => new Uri(AppContext.BaseDirectory).AbsoluteUri;
    }
}
