// Stand-in for the phone's side of Xamarin.Essentials: the package's netstandard build is a
// reference build that throws off a phone. The stand-in phone carries this assembly in its place.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        /// <summary>
        /// The version of the app that called Track: the app's own assembly version.
        /// </summary>
        public static string CurrentVersion { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Track()
        {
            CurrentVersion = Assembly.GetCallingAssembly().GetName().Version.ToString();
        }
    }

    /// <summary>
    /// Keeps its values for the device's run.
    /// </summary>
    public static class SecureStorage
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(values.TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            values[key] = value;
            return Task.CompletedTask;
        }
    }
}
