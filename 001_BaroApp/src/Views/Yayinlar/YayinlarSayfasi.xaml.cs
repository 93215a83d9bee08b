/*
 * Runs a three-tab publications page: each tap handler shows one of three header images and puts a
 * new YayinlarView in the content area, built with 2, 1 or 3. The constructor sizes the tap
 * indicator and, on iOS, the bar from screen height, then opens the first tab. On appearing it
 * passes EMenu.Yayinlar to BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol.
 */
using RALLAVIO.Elements;
using BaroApp.Enums;
using BaroApp.Views.Duyurular;
using BaroApp.Views.Menu;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
namespace BaroApp.Views.Yayinlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YayinlarSayfasi : RallavioContentPage
    {
        private YayinlarView yayinlar;
        public YayinlarSayfasi() : base("#3246ad")
        {
            InitializeComponent();

            this.yayinlar = null;
            // The indicator is 0.7% of screen height, so an 800-unit screen gives 5.6.
            boxTapped.HeightRequest = App.ekranAyarlari.EkranBoy * 0.007;
            if (Device.RuntimePlatform == "iOS")
            {
                // Only iOS sets the bar height, at 5.4% of screen height (800 gives 43.2).
                gridBar.HeightRequest = App.ekranAyarlari.EkranBoy * 0.054; ;
            }
        

            // Opening the first tab here keeps the content area from starting empty.
            BultenClick();
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Yayinlar);
        }



        void BultenClick()
        {
            // Exactly one of the three images is visible, marking the active tab.
            imageUst1.IsVisible = true;
            imageUst2.IsVisible = false;
            imageUst3.IsVisible = false;
            
            if (this.yayinlar == null)
            {
                this.yayinlar = new YayinlarView();
            }

            // Clearing before adding keeps only one tab's view in the container instead of
            // stacking them.
            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(new YayinlarView(2));
        }
        void DergiClick()
        {
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = true;
            imageUst3.IsVisible = false;
            if (this.yayinlar == null)
            {
                this.yayinlar = new YayinlarView();
            }

            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(new YayinlarView(1));
        }
        void EBultenClick()
        {
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = false;
            imageUst3.IsVisible = true;
            if (this.yayinlar == null)
            {
                this.yayinlar = new YayinlarView();
            }

            Sayfa_Tab_icerik.Children.Clear();
            Sayfa_Tab_icerik.Children.Add(new YayinlarView(3));
        }
        /// <summary>
        /// Tapped_1 passes 2, Tapped_2 passes 1 and Tapped_3 passes 3, so the view's number differs
        /// from the handler's index.
        /// </summary>
        private void Tapped_1(object sender, EventArgs e)
        {
            BultenClick();
        }

        private void Tapped_2(object sender, EventArgs e)
        {
            DergiClick();
        }

        private void Tapped_3(object sender, EventArgs e)
        {
            EBultenClick();
        }
    }
}
