/*
 * Shows a home page whose content area holds one of three views (news, announcements, events) at a
 * time, swapped by tab taps, plus links to login or password update, a registry query page and
 * calculation tools. The constructor sizes the tab bar, query strip and content area as fractions
 * of the screen size in App.ekranAyarlari, then opens the news tab. Each content view is created
 * on first selection and cached in a field, so later taps reuse it. The events view is rebuilt
 * whenever its upcoming/completed filter changes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BaroApp.Enums;
using BaroApp.Help;
using PanCardView.EventArgs;
using PanCardView;
using BaroApp.Views.Hesaplama;

namespace BaroApp.Views.Anasayfa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnasayfaPage : ContentPage
    {
        /// <summary>
        /// Cached content views; each stays null until its *Getir method first creates it.
        /// </summary>
        HaberlerView viewHaberler;
        DuyurularView viewDuyurular;
        EtkinliklerView viewEtkinlikler;
        /// <summary>
        /// Filter handed to the EtkinliklerView constructor; it starts at 1 and the two sub-tab
        /// handlers set it to 1 or 2.
        /// </summary>
        private int secilenDeger = 1;
        public AnasayfaPage()
        {
            InitializeComponent();

            Title = App.BaroAdi + " Barosu";

            viewDuyurular = null;
            viewEtkinlikler = null;
            viewHaberler = null;


            // Heights are fractions of screen height, e.g. a screen height of 800 gives a tab bar
            // of 800 * 0.08 = 64.
            double fTabbedBar = 0.08;
            double fStkAltBar = 0.08;
            TabbedBar.HeightRequest = App.ekranAyarlari.EkranBoy * fTabbedBar;
            TabbedBar.WidthRequest = App.ekranAyarlari.EkranEn;
            stkSorgulama.WidthRequest = App.ekranAyarlari.EkranEn;
            stkSorgulama.HeightRequest = App.ekranAyarlari.EkranBoy * 0.1;
            // Negative spacing pulls the columns together, e.g. a screen width of 400 gives 400 *
            // 0.07 * -1 = -28.
            gridBaslik.ColumnSpacing = App.ekranAyarlari.EkranEn * 0.07 * -1;
            TabbedIcerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.90;
            // Each of the three tab items gets a third of the screen width, e.g. 360 / 3 = 120.
            int bolum = 3;
            TabbedBar1.WidthRequest = App.ekranAyarlari.EkranEn / bolum;
            TabbedBar2.WidthRequest = App.ekranAyarlari.EkranEn / bolum;
            TabbedBar3.WidthRequest = App.ekranAyarlari.EkranEn / bolum;
            TabbedBar1.HeightRequest = App.ekranAyarlari.EkranBoy * fTabbedBar;
            TabbedBar2.HeightRequest = App.ekranAyarlari.EkranBoy * fTabbedBar;
            TabbedBar3.HeightRequest = App.ekranAyarlari.EkranBoy * fTabbedBar;
            stkAltBar.HeightRequest = App.ekranAyarlari.EkranBoy * fStkAltBar;

            // Must run after InitializeComponent, since it uses the named XAML elements.
            HaberGetir();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the menu marks the home entry as active again after
            // returning from pushed pages.
            Views.Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Anasayfa);
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Logged-out users are sent to the login page; logged-in users go to password update.
            if (!Help.BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                await Navigation.PushAsync(new KullaniciGirisSayfasi(), false);
            }

            else if (Help.BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                await Navigation.PushAsync(new SifreGuncellemeSayfasi(), false);
            }
        }

        private async void HaberGetir()
        {
            if (viewHaberler == null)
            {
                viewHaberler = new HaberlerView();
            }
            // News and announcements use 85% of screen height with the bottom bar hidden; events
            // use 78.5% with it shown.
            TabbedIcerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.85;
            // Clearing first keeps exactly one view in the container; the cached view is detached
            // and added back.
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(viewHaberler);
            // The selected tab's label gets its accent colour and the other two are set to grey.
            lblHaberler.TextColor = Color.FromHex("#3645a0");
            lblDuyrular.TextColor = Color.FromHex("#575757");
            lblEtkinlikler.TextColor = Color.FromHex("#575757");
            stkAltBar.IsVisible = false;
        }

        private void Haberler_Tapped(object sender, EventArgs e)
        {
            HaberGetir();
        }

        private void DuyuruGetir()
        {
            if (viewDuyurular == null)
            {
                viewDuyurular = new DuyurularView();
            }
            TabbedIcerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.85;
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(viewDuyurular);
            lblHaberler.TextColor = Color.FromHex("#575757");
            lblDuyrular.TextColor = Color.FromHex("#34bdb3");
            lblEtkinlikler.TextColor = Color.FromHex("#575757");
            stkAltBar.IsVisible = false;
        }

        private void Duyurular_Tapped(object sender, EventArgs e)
        {
            DuyuruGetir();
        }

        private void EtkinlikGetir()
        {
            if (viewEtkinlikler == null)
            {
                // The filter is read only here, at construction, so a new filter takes effect only
                // after this cache field is cleared.
                viewEtkinlikler = new EtkinliklerView(secilenDeger);
            }
            TabbedIcerik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.785;
            stkAltBar.IsVisible = true;
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(viewEtkinlikler);
            lblHaberler.TextColor = Color.FromHex("#575757");
            lblDuyrular.TextColor = Color.FromHex("#575757");
            lblEtkinlikler.TextColor = Color.FromHex("#feb822");
        }
        private void Etkinlikler_Tapped(object sender, EventArgs e)
        {
            EtkinlikGetir();
        }

        private async void LevhaSorgula_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new BaroLevhasiSorgula());
        }

        private async void Hesaplama_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new HesaplamaAraclari());
        }
      

        private void CarouselImageList_ItemSwiped(CardsView view, ItemSwipedEventArgs args)
        {
        }

     

        private void TapGestureRecognizer_Yaklasan(object sender, EventArgs e)
        {
            // Nulling viewEtkinlikler before EtkinlikGetir forces a new view with filter 1;
            // otherwise the cached view with the old filter would be shown.
            secilenDeger = 1;
            boxYaklasan.IsVisible = true;
            boxTamamlanan.IsVisible = false;
            viewEtkinlikler = null;
            EtkinlikGetir();
        }
    
       
        private void TapGestureRecognizer_Tamamlanan(object sender, EventArgs e)
        {
            // Same as the upcoming handler but with filter 2, and it swaps which underline box is
            // visible.
            secilenDeger = 2;
            viewEtkinlikler = null;
            boxYaklasan.IsVisible = false;
            boxTamamlanan.IsVisible = true;
            EtkinlikGetir();
        }


    }
}
