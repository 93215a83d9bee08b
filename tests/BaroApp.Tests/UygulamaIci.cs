using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using BaroApp.Droid;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BaroApp.Tests
{
    /// <summary>
    /// The app started once in the test process through its launcher activity, for the tests that
    /// look at the Android head's own objects.
    /// </summary>
    static class UygulamaIci
    {
        static MainActivity etkinlik;

        public static string CihazDizini { get; private set; }

        public static MainActivity Baslat(Sunucu sunucu)
        {
            if (etkinlik == null)
            {
                CihazDizini = Directory.CreateTempSubdirectory("baro-ici-").FullName;
                Environment.SetEnvironmentVariable("BARO_DEVICE_DIR", CihazDizini);
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("tr-TR");
                new MainThread();
                etkinlik = new MainActivity();
                typeof(Activity).GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(etkinlik, new object[] { null });
            }
            Bekle();
            return etkinlik;
        }

        /// <summary>
        /// Runs the app's main thread until it has nothing more to do.
        /// </summary>
        public static void Bekle()
        {
            MainThread.Current.RunUntilIdle();
        }

        public static T Goster<T>(T sayfa) where T : Page
        {
            Application.Current.MainPage.Navigation.PushModalAsync(sayfa);
            Bekle();
            return sayfa;
        }

        /// <summary>
        /// Closes the page that Goster opened, and the popups it left.
        /// </summary>
        public static void Kapat()
        {
            Application.Current.MainPage.Navigation.PopModalAsync();
            foreach (var popup in PopupNavigation.Instance.PopupStack.ToList())
                PopupNavigation.Instance.RemovePageAsync(popup);
            Bekle();
        }
    }
}
