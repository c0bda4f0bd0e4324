/*
 * Holds fixed Azure Notification Hub settings in private static fields and exposes most of them
 * through static getter-only properties. Callers can read these values but cannot reassign them.
 */
namespace QuanoVik.AzureNotificationHub
{
    public class AppConstants
    {
       
        public static string NotificationChannelName { get { return notificationChannelName; } }
        public static string NotificationHubName { get { return hubName; } }
        public static string ListenConnectionString { get { return listenConnectionString; } }
        public static string DebugTag { get { return debugTag; } }
        /// <summary>
        /// Every call returns the same array instance, so every reader shares its contents.
        /// </summary>
        public static string[] AndroidSubscriptionTags { get { return androidSubscriptionTags; } }
        public static string FCMTemplateBody { get { return fcmTemplateBody; } }
        private static string notificationChannelName = "ZenvaRioChannel";
        private static string hubName = "QuanoVikHub";
        /// <summary>
        /// The three semicolon-separated key=value parts name the namespace endpoint, the access
        /// policy and that policy's key.
        /// </summary>
        private static string listenConnectionString = "Endpoint=sb://notifications-namespace.example/;" +
            "SharedAccessKeyName=DefaultListenSharedAccessSignature;" +
            "SharedAccessKey=<LISTEN_SHARED_ACCESS_KEY>";
        private static string debugTag = "XamarinNotify";
        private static string[] androidSubscriptionTags = { "ZenvaRio-Android" };
        private static string[] iosSubscriptionTags = { "ZenvaRio-iOS" };
        /// <summary>
        /// The hub replaces $(messageParam) with the messageParam value sent with a notification,
        /// which places the text under data.message in the FCM payload.
        /// </summary>
        private static string fcmTemplateBody =
            "{\"data\":{\"message\":\"$(messageParam)\"}}";
        private static string apnsTemplateBody = "{\"aps\":{\"alert\":\"$(messageParam)\"}}";
    }
}
