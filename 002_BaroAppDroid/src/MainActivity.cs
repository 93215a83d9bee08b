using Android.App;
using Android.Content.PM;
using Android.OS;
using BaroApp.Droid.DevicesManager;
using RALLAVIO.DevicesManager.Manager;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BaroApp.Droid
{
    [Activity(Label = "Baro", Icon = "@drawable/icon", MainLauncher = true, ConfigChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// The signature of AndroidBasePageBackManager.pageBackEvent, which this activity answers
        /// with a back press.
        /// </summary>
        public delegate void TestDelegate();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this);

            DevicesID.GetIdentifier();
            AndroidBasePageBackManager.pageBackEvent += OnBackPressed;

            // The page constructors read App.ekranAyarlari, so the screen metrics are read and the
            // settings made before the app is created.
            App.mDevicesProperties = new MDevicesProperties(new DevicesProperties(this));
            App.mDevicesProperties.GetDevicesPropertyModel().Wait();
            App.ekranAyarlari = new EkranAyarlari();

            LoadApplication(new App());
        }

        /// <summary>
        /// An open popup takes the back press first; without one it goes to the pages.
        /// </summary>
        public override void OnBackPressed()
        {
            Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
        }
    }
}
