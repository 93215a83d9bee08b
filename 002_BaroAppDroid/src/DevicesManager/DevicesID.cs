/*
 * Reads the device's Android ID from secure settings and stores it in App.DevicesId for the shared
 * app to use.
 */
using Android.Content;
using Android.Provider;
using Android.Runtime;
using System.Text;

namespace BaroApp.Droid.DevicesManager
{
    public class DevicesID
    {
        public static void GetIdentifier()
        {
            App.DevicesId = Settings.Secure.GetString(Xamarin.Forms.Forms.Context.ContentResolver, Settings.Secure.AndroidId);
        }
    }
}
