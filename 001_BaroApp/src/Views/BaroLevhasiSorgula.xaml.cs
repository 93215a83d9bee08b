/*
 * Switches the page's content area between an Avukat query view and a Stajyer query view, and
 * keeps the last choice in a static flag. OnAppearing reads the flag and calls one of the two
 * switch methods. Each switch method sets the flag, builds its view on first use and replaces the
 * container's children. The tap handlers run the same switch, then swap the visible indicator
 * image and hide the keyboard.
 */
using RALLAVIO.Elements;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroLevhasiSorgula : RallavioContentPage
    {
        /// <summary>
        /// Because this is static it outlives each page instance, so a new page opens on the view
        /// last shown, and on the Avukat view the first time.
        /// </summary>
        public static bool AktifAvukat = true;
        /// <summary>
        /// Both views stay null until first shown and are then reused, so switching back shows the
        /// same instance.
        /// </summary>
        BaroApp.Views.BaroLevhasi.AvukatSorgulaView viewAvukat;
        BaroApp.Views.BaroLevhasi.StajyerSorgulaView viewStajyer;
        public BaroLevhasiSorgula() : base("#3246ad")
        {
            InitializeComponent();
            viewAvukat = null;
            viewStajyer = null;
            // For example, a screen height of 1000 gives a height of 7.
            boxTapped.HeightRequest = App.ekranAyarlari.EkranBoy * 0.007;
            if (Device.RuntimePlatform == Device.iOS)
            {
                gridBar.HeightRequest = App.ekranAyarlari.EkranBoy * 0.054;

            }
        }

        protected override void OnAppearing()
        {
            if (AktifAvukat)
            {
                tapClickAvukat();
            }
            else
            {
                tabClickStajyer();
            }

            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.BaroLevhasi);
        }

        private async void tapClickAvukat()
        {
            AktifAvukat = true;
            if (viewAvukat == null)
            {
                viewAvukat = new BaroApp.Views.BaroLevhasi.AvukatSorgulaView();
            }
            // Clearing first leaves only one view in the container at a time.
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(viewAvukat);
        }

        private async void tabClickStajyer()
        {
            AktifAvukat = false;
            if (viewStajyer == null)
            {
                viewStajyer = new BaroApp.Views.BaroLevhasi.StajyerSorgulaView();
            }
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(viewStajyer);
        }

        private void Tapped_1(object sender, EventArgs e)
        {
            tapClickAvukat();
            stkText2.Margin = new Thickness(0, 0, 0, 0);
            imageUst1.IsVisible = true;
            imageUst2.IsVisible = false;
            // Runs after the switch so that no keyboard stays open over the newly shown view.
            DependencyService.Get<RALLAVIO.Help.IKeyboardHelper>().HideKeyboard();

        }

        private void Tapped_2(object sender, EventArgs e)
        {
            tabClickStajyer();
            stkText.Margin = new Thickness(0, 0, 0, 0);
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = true;
            DependencyService.Get<RALLAVIO.Help.IKeyboardHelper>().HideKeyboard();
        }
    }
}
