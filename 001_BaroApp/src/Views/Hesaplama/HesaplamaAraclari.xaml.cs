using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALLAVIO.Elements;
using RALLAVIO.Help;
using BaroApp.Views.Menu;
using BaroApp.Enums;

namespace BaroApp.Views.Hesaplama
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HesaplamaAraclari : RallavioContentPage
    {
        /// <summary>
        /// Each calculator view is created at most once and kept, so its entered values survive
        /// switching tabs. Only viewSerbest is created in the constructor; the others stay null
        /// until their tab is first opened.
        /// </summary>
        ContentView viewSerbest, viewFaiz, viewVelaket, viewDavaHarci;
        #region Sayfa baslangıc kurallari
        public HesaplamaAraclari() : base("#3246ad")
		{                      
			// İOS İÇİN GERİ BUTONU TEXTİNİ SADECE BACK OLARAK GÖSTERMEK İÇİN KULLANILIR
			NavigationPage.SetBackButtonTitle(this, "");
			// INITIALIZE COMPONENT ÇALIŞTIRILIYOR
            InitializeComponent();
            viewSerbest = new SerbestMeslekView();
            // Serbest meslekleri göster
            boxTapped.HeightRequest = App.ekranAyarlari.EkranBoy * 0.007;
            // iOS gets a taller content area and an explicit tab-bar height; the other platforms
            // only set the content height.
            if (Device.RuntimePlatform == "iOS")
            {
                Sayfa_Tab_icerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.930;
                gridBar.HeightRequest = App.ekranAyarlari.EkranBoy * 0.053;
            }
            else
                Sayfa_Tab_icerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.900;
            // Opens the first tab so the content area and the marker match from the start.
            serbestClick();
		}
        #endregion

        /// <summary>
        /// Sayfa ilk açıldığında kontrol edilmesi gereklerin başlangıcı
        /// </summary>
        #region Sayfa_ilk_acilis
        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
            // Runs on every appearance, so a keyboard left open when returning to this page is
            // closed on iOS.
            IosKlavyeKapat();
        }
        #endregion

        #region Buttonlar işlemleri
        private void serbestClick()
        {
            //Sayfanın üst kısım indikatorlerinin gösterimi ve gösterim için real time olarak check olmayanın görünmemesinin sağlanması
            imageUst1.IsVisible = true;
            // Exactly one marker image may be visible; each tab handler hides the other three so
            // the marker follows the active tab.
            imageUst2.IsVisible = false;
            imageUst3.IsVisible = false;
            imageUst4.IsVisible = false;
            if (viewSerbest == null)
            {
                viewSerbest = new SerbestMeslekView();
            }
            // The content area holds one child at a time. Clearing before adding keeps the old
            // view out of the layout without discarding it.
            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(viewSerbest);
            IosKlavyeKapat();
        }

        //Faiz hesaplarının görünmesi
        private void faizClick()
        {
            //Sayfanın üst kısım indikatorlerinin gösterimi ve gösterim için real time olarak check olmayanın görünmemesinin sağlanması
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = true;
            imageUst3.IsVisible = false;
            imageUst4.IsVisible = false;
            if (viewFaiz == null)
            {
                viewFaiz = new FaizView();
            }
            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(viewFaiz);
            IosKlavyeKapat();
        }

        //Vekalet ücretlerinin görünümü
        private void velaketUcretClick()
		{
            //Sayfanın üst kısım indikatorlerinin gösterimi ve gösterim için real time olarak check olmayanın görünmemesinin sağlanması
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = false;
            imageUst3.IsVisible = true;
            imageUst4.IsVisible = false;
            if (viewVelaket == null)
            {
                viewVelaket = new VekaletUcretView();
            }
            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(viewVelaket);

            IosKlavyeKapat();
        }

        //Dava harcı hesabının görünmesi
        private void davaHarciClick()
        {
            //Sayfanın üst kısım indikatorlerinin gösterimi ve gösterim için real time olarak check olmayanın görünmemesinin sağlanması
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = false;
            imageUst3.IsVisible = false;
            imageUst4.IsVisible = true;
            if (viewDavaHarci == null)
            {
                viewDavaHarci = new DavaHarciView();
            }
            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(viewDavaHarci);
            IosKlavyeKapat();
        }
        #endregion

        #region Click Tiklama_Integration
        /// <summary>
        /// Each column has two gesture targets, the text and a full-cell layout, both wired to the
        /// same handler, so a tap anywhere in the column switches the tab.
        /// </summary>
        private void Tapped_1(object sender, EventArgs e)
        {
            serbestClick();
        }
        private void Tapped_2(object sender, EventArgs e)
        {
            faizClick();
        }

        // Vekalet Ucretleri Tıklama iletimi
        private void Tapped_3(object sender, EventArgs e)
        {
            velaketUcretClick();
        }

        // Dava Harcı Tıklama iletici
        private void Tapped_4(object sender, EventArgs e)
        {
            davaHarciClick();
        }
        #endregion
        #region Keyboarad
        // Keyboard kapatma metodu
        private static void IosKlavyeKapat()
        {
            if (Device.RuntimePlatform == "iOS")
            {
                // Only iOS asks the dependency service for the helper. Other platforms never
                // resolve it, so they need no registration.
                DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            }
        }
        #endregion
    }
}
