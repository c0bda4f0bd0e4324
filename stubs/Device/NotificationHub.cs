// Stand-in for the notification hub service, a server that can't be had here: it keeps each
// template registration and, on a send to a tag, fills each matching template with the message and
// hands the body to the push service for the device holding the registration's token.
using System.Collections.Generic;
using System.Linq;

namespace QuanoVik.Phone
{
    public class NotificationHub
    {
        class Registration
        {
            public string HubName, Token, TemplateBody;
            public List<string> Tags;
        }

        static readonly List<Registration> registrations = new List<Registration>();

        readonly string hubName;

        public string Endpoint { get; }

        public string SharedAccessKeyName { get; }

        public NotificationHub(string hubName, string connectionString)
        {
            this.hubName = hubName;
            var settings = connectionString.Split(';')
                .Select(setting => setting.Split(new[] { '=' }, 2))
                .Where(setting => setting.Length == 2)
                .ToDictionary(setting => setting[0], setting => setting[1]);
            Endpoint = settings["Endpoint"];
            SharedAccessKeyName = settings["SharedAccessKeyName"];
        }

        /// <summary>
        /// A token registers once on a hub: registering again replaces its registration.
        /// </summary>
        public void RegisterTemplate(string token, string templateBody, IEnumerable<string> tags)
        {
            registrations.RemoveAll(r => r.HubName == hubName && r.Token == token);
            registrations.Add(new Registration { HubName = hubName, Token = token, TemplateBody = templateBody, Tags = tags.ToList() });
        }

        /// <summary>
        /// The hub's own send, as its owner makes it; returns how many registrations it reached.
        /// </summary>
        public static int Send(string hubName, string tag, string messageParam)
        {
            var reached = registrations.Where(r => r.HubName == hubName && r.Tags.Contains(tag)).ToList();
            foreach (var registration in reached)
            {
                PushService.Deliver(registration.Token, registration.TemplateBody.Replace("$(messageParam)", messageParam));
            }
            return reached.Count;
        }
    }
}
