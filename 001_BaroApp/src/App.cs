/*
 * Application entry point that sets up shared static state for the app: fixed bar name and store
 * links, device screen settings, the logged-in user and a stack of per-page toolbar colours. The
 * constructor starts the device-property load and, when a remembered login exists, an automatic
 * re-login without waiting for either, then shows the menu page and sets number and date formats.
 * Static helpers show and hide one shared loading popup, guarded by a flag so it is never pushed
 * twice. Pages register their toolbar colour when shown and pop it when closed, so the navigation
 * bar takes back the previous page's colour.
 */
using System;
using BaroApp.Help;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using RALLAVIO.DevicesManager.Manager;
using System.Threading.Tasks;
using BaroApp.Views.Popup.Loading;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using System.Linq;
using RALLAVIO.DevicesManager.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

using BaroApp.Views.Menu;

namespace BaroApp
{
    public partial class App : Xamarin.Forms.Application
    {
        static public string Url = "";
        static public string MainUrl = "";
        static public string BaroAdi = string.Empty;
        static public string BaroAndroidUrl = string.Empty;
        static public string BaroIOSUrl = string.Empty;
        static public int uygulamaID = 1;
        /// <summary>
        /// Stays null until the device-property load reports success, so readers must allow for
        /// null.
        /// </summary>
        static public EkranAyarlari ekranAyarlari;
        public static MDevicesProperties mDevicesProperties { get; set; }
        static public string DevicesId;
        static public KullaniciInfo aktifKullaniciBilgisi;
        static public int BARO_RESIM_TERCIH_ID { get; set; }
        static public EBarotercihSecenekleri TelefonGizlilikDurumu { get; set; }
        static public List<BaroTercihleriInfo> BaroGizlilikTercihleri { get; set; }

        public App()
        {
            InitializeComponent();

            // Name and store links are fixed here on every start, so the defaults above are always
            // replaced before the first page exists.
            BaroAdi = "Ornekkent";

            BaroAndroidUrl = "https://play.google.com/store/apps/details?id=com.example.BaroApp&hl=tr";
            BaroIOSUrl = "https://apps.apple.com/tr/app/ornekkent-barosu/id0000000000?l=tr";

            // Runs without being awaited, so ekranAyarlari may still be null while the first page
            // is built.
            GetCihazAyarlari();

            // The re-login is async void: it yields at the first SecureStorage read, so MainPage
            // below is set before the login result arrives.
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                KullaniciBilgileriGetir();
            }

            MainPage = new BaroMenuSayfasi();

            // Only the current thread's culture changes; with these settings 1234.5 formats as
            // "1.234,5" and dates as "dd/MM/yyyy", such as "05/03/2024".
            var customCulture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ",";
            customCulture.NumberFormat.NumberGroupSeparator = ".";
            customCulture.DateTimeFormat.DateSeparator = "/";
            customCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            customCulture.DateTimeFormat.LongDatePattern = "dddd, MMMM d, yyyy";
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;


        }
        /// <summary>
        /// Logs in again with the stored user name and password and keeps the answer as the active
        /// user; on failure the remembered-login flag is cleared.
        /// </summary>
        async void KullaniciBilgileriGetir()
        {
            KullaniciParametreInfo kullaniciParametre = new KullaniciParametreInfo();
            kullaniciParametre.kullaniciAdi = await Xamarin.Essentials.SecureStorage.GetAsync("KullaniciAdi");
            kullaniciParametre.sifre = await Xamarin.Essentials.SecureStorage.GetAsync("Sifre");
            kullaniciParametre.token = string.Empty;
            var kullaniciInfoCevap = await KullaniciManager.KullaniciGiris(kullaniciParametre);
            if (kullaniciInfoCevap.basariDurumu)
            {
                BeniHatirlaAyarlari.kullaniciGirisYaptiMi = true;
                aktifKullaniciBilgisi = kullaniciInfoCevap;

                MessagingCenter.Send<string>(
                    aktifKullaniciBilgisi.Adi + " " + aktifKullaniciBilgisi.Soyadi, "MenuAktifKullaniciAdiDegistir");
                // This check always passes after the assignment above; the menu is rebuilt and the
                // name is sent again after the new page exists.
                if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
                {
                   Application.Current.MainPage = new BaroMenuSayfasi();

                    MessagingCenter.Send<string>(
                        aktifKullaniciBilgisi.Adi + " " + aktifKullaniciBilgisi.Soyadi, "MenuAktifKullaniciAdiDegistir");
                }
            }
            else
            {
                BeniHatirlaAyarlari.kullaniciGirisYaptiMi = false;
            }
        }
        protected override void OnStart()
        {
            // Handle when your app starts

        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }


        private async void GetCihazAyarlari()
        {
            // Moves the device-property load onto a thread-pool thread; any exception ends up in
            // the unobserved task.
            await Task.Run(async () => { await GetCihazAyarlariAsync(); });
        }
        private async Task<object> GetCihazAyarlariAsync()
        {
            bool cevap = await mDevicesProperties.GetDevicesPropertyModel();
            if (cevap)
            {
                ekranAyarlari = new EkranAyarlari();
            }
            return null;
        }

        /// <summary>
        /// One popup instance shared by every caller; _acikPopupVar records whether it is currently
        /// pushed.
        /// </summary>
        public static LoadingPagePopup _loadingPagePopup = new LoadingPagePopup();
        private static bool _acikPopupVar = false;

        public static async Task LoadingPopupGosterAsync()
        {
            // Short wait before showing, then the flag prevents a second push while the popup is
            // already open.
            await Task.Delay(200);
            if (!_acikPopupVar)
            {
                _acikPopupVar = true;
                await PopupNavigation.Instance.PushAsync(_loadingPagePopup, false);
            }
        }
        public static async Task LoadingPopupGizleAsync()
        {
            try
            {
                // iOS waits 400 ms in total before removal, other platforms 200 ms.
                if (Xamarin.Forms.Device.RuntimePlatform.ToString().Equals("iOS"))
                {
                    await Task.Delay(200);
                }

                await Task.Delay(200);
                if (_acikPopupVar)
                {
                    // The removal is skipped when the popup stack is empty, but the flag is still
                    // cleared.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.RemovePageAsync(_loadingPagePopup, true);
                    }

                    _acikPopupVar = false;
                }
            }
            catch (Exception)
            {
                // A failed removal clears the flag too, so the popup can be shown again.
                _acikPopupVar = false;
            }
        }


        /// <summary>
        /// The stack of visited pages and their toolbar colours; the last entry belongs to the page
        /// currently on screen.
        /// </summary>
        public static List<PagePropertiesModel> liste = new List<PagePropertiesModel>();

        /// <summary>
        /// Updates the stored colour of the newest entry with this name without repainting the bar.
        /// </summary>
        public static void SayfaToolBarDegistir(string sayfa_Adi, string renk_Kodu)
        {
            if (liste.LastOrDefault(p => p.SAYFA_ADI == sayfa_Adi) != null)
            {
                liste.LastOrDefault(p => p.SAYFA_ADI == sayfa_Adi).SAYFA_TOOLBAR_RENGI = renk_Kodu;
            }
        }
        /// <summary>
        /// If the top entry is the same page, a given colour replaces its stored one and a null
        /// reuses it. Otherwise a new entry is pushed, using "#3246ad" when no colour is given.
        /// </summary>
        public static void SayfaToolBarKayitYeniSayfa(string sayfa_Adi, string renk_Kodu = null)
        {
            var _son = liste.LastOrDefault();
            if (_son != null && _son.SAYFA_ADI == sayfa_Adi)
            {
                if (renk_Kodu != null)
                {
                    liste.LastOrDefault(p => p.SAYFA_ADI == sayfa_Adi).SAYFA_TOOLBAR_RENGI = renk_Kodu;
                }
                else
                {
                    renk_Kodu = liste.LastOrDefault(p => p.SAYFA_ADI == sayfa_Adi).SAYFA_TOOLBAR_RENGI;
                }

            }
            else
            {
                if (renk_Kodu == null)
                {
                    renk_Kodu = "#3246ad";
                }

                liste.Add(new PagePropertiesModel
                {
                    SAYFA_ADI = sayfa_Adi,
                    SAYFA_TOOLBAR_RENGI = renk_Kodu
                });
            }

            barRenkDegistir(renk_Kodu);
        }
        /// <summary>
        /// Example: with [A "#111", B "#222"], closing B paints "#111" and leaves [A]. A single
        /// entry is never removed.
        /// </summary>
        public static async void EskiSayfaToolBarDegistir(string kapatilanSayfaAdi)
        {
            var son = liste.LastOrDefault();
            var kapanan = liste.LastOrDefault(u => u.SAYFA_ADI == kapatilanSayfaAdi);
            if (kapanan == null)
            {
                return;
            }
            if (son.SAYFA_ADI == kapanan.SAYFA_ADI && liste.Count() >= 2)
            {
                barRenkDegistir(liste[liste.Count() - 2].SAYFA_TOOLBAR_RENGI);
                liste.Remove(son);
            }

            await Task.Delay(300);
        }
        /// <summary>
        /// Works only when MainPage is a MasterDetailPage whose Detail is a NavigationPage; any
        /// exception is swallowed, so the bar simply keeps its colour.
        /// </summary>
        private static void barRenkDegistir(string renk_Kodu)
        {
            try
            {
                ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).BarBackgroundColor = Xamarin.Forms.Color.FromHex(renk_Kodu);
            }
            catch
            {

            }
        }
    }
}
