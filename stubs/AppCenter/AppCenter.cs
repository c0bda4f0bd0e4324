// Stand-in for the App Center SDK and its service (Analytics, Crashes, Push): App Center is not
// served here. It keeps what the app sends in memory and writes each item on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly Guid installId = Guid.NewGuid();

        public static bool Configured { get; private set; }

        public static List<Type> StartedServices { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            StartedServices.AddRange(services.Except(StartedServices));
        }

        public static Task<Guid?> GetInstallIdAsync()
        {
            return Task.FromResult<Guid?>(installId);
        }

        /// <summary>
        /// Forgets the start, the handlers and what was tracked, as a new install of the app would.
        /// </summary>
        public static void Reset()
        {
            Configured = false;
            StartedServices.Clear();
            Analytics.Analytics.Events.Clear();
            Crashes.Crashes.Errors.Clear();
            Push.Push.ClearHandlers();
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static List<KeyValuePair<string, IDictionary<string, string>>> Events { get; } =
            new List<KeyValuePair<string, IDictionary<string, string>>>();

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
            var text = properties == null ? "" : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
            Console.WriteLine("Analytics: " + name + text);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static List<Exception> Errors { get; } = new List<Exception>();

        public static void TrackError(Exception exception)
        {
            Errors.Add(exception);
            Console.WriteLine("Crashes: " + exception.GetType().FullName + ": " + exception.Message);
        }
    }
}

namespace Microsoft.AppCenter.Push
{
    public class PushNotificationReceivedEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public IDictionary<string, string> CustomData { get; set; }
    }

    public static class Push
    {
        public static event EventHandler<PushNotificationReceivedEventArgs> PushNotificationReceived;

        /// <summary>
        /// The service delivers a notification; it reaches the app only once Push has been started.
        /// </summary>
        public static bool Deliver(string title, string message, IDictionary<string, string> customData)
        {
            if (!AppCenter.StartedServices.Contains(typeof(Push)))
            {
                return false;
            }
            PushNotificationReceived?.Invoke(null, new PushNotificationReceivedEventArgs { Title = title, Message = message, CustomData = customData });
            return true;
        }

        internal static void ClearHandlers()
        {
            PushNotificationReceived = null;
        }
    }
}
