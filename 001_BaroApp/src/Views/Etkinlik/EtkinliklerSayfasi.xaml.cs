/*
 * Shows an events page with two tabs, upcoming and completed, by putting one child view at a time
 * into TabbedIcerik. Tab taps and OnAppearing both go through tapClickYaklasan or
 * tapClickTamamlanan, which set the header images, record the choice in the static AktifYaklasan
 * and swap the container's child. Because the flag is static, any new instance of this page
 * reopens the last chosen tab.
 */
using RALLAVIO.Elements;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Etkinlik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EtkinliklerSayfasi : RallavioContentPage
    {
        /// <summary>
        /// Shared by every instance of the page; true selects the upcoming tab.
        /// </summary>
        public static bool AktifYaklasan = true;
        /// <summary>
        /// Each tab view is created on first selection and then reused, so switching tabs keeps its
        /// state.
        /// </summary>
        EtkinliklerTamamlananView tamamlananView;
        EtkinliklerYaklasanView yaklasanView;
        public EtkinliklerSayfasi() : base("#3246ad")
        {
            InitializeComponent();

            tamamlananView = null;
            yaklasanView = null;

            // Scales with screen height, so an 800-unit screen gives 5.6.
            boxTapped.HeightRequest = App.ekranAyarlari.EkranBoy * 0.007;

            if (Device.RuntimePlatform == Device.iOS)
            {
                gridBar.HeightRequest = App.ekranAyarlari.EkranBoy * 0.054;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (AktifYaklasan)
            {
                tapClickYaklasan();
            }
            else
            {
                tapClickTamamlanan();
            }

            BaroApp.Views.Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(BaroApp.Enums.EMenu.Etkinlikler);
        }

        private async void tapClickYaklasan()
        {
            AktifYaklasan = true;
            stkText2.Margin = new Thickness(0, 0, 0, 0);
            imageUst1.IsVisible = true;
            imageUst2.IsVisible = false;

            if (yaklasanView == null)
            {
                yaklasanView = new EtkinliklerYaklasanView();
            }

            // Clearing first keeps only one view in the container; without it both views would
            // stack.
            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(yaklasanView);

        }

        private async void tapClickTamamlanan()
        {
            AktifYaklasan = false;
            stkText.Margin = new Thickness(0, 0, 0, 0);
            imageUst1.IsVisible = false;
            imageUst2.IsVisible = true;

            if (tamamlananView == null)
            {
                tamamlananView = new EtkinliklerTamamlananView();
            }

            TabbedIcerik.Children.Clear();
            TabbedIcerik.Children.Add(tamamlananView);
        }

        void Tapped_1(object sender, System.EventArgs e)
        {
            tapClickYaklasan();

        }

        void Tapped_2(object sender, System.EventArgs e)
        {
            tapClickTamamlanan();

        }
    }
}
