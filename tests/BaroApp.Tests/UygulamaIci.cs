using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Android.App;
using BaroApp.Droid;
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
    }
}
