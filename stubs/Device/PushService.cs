// Stand-in for the phone's push service: it gives the install one token for the whole run and
// hands each message sent to that token to the device.
using System;

namespace QuanoVik.Phone
{
    public static class PushService
    {
        public static string Token { get; } = Guid.NewGuid().ToString("N");

        public static event Action<string> MessageReceived;

        public static void Deliver(string token, string body)
        {
            if (token == Token)
            {
                MessageReceived?.Invoke(body);
            }
        }
    }
}
