// Stand-in for Syncfusion's button library and its licence registration: Syncfusion is not served
// here. SfButton is a plain Xamarin.Forms button; the licence check refuses every key.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : Button
    {
    }
}

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// No key is valid here: the key is refused and the buttons go on working unlicensed.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
            Console.WriteLine("Syncfusion: licence key refused; running unlicensed");
        }
    }
}
