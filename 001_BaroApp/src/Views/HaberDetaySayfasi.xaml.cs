using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HaberDetaySayfasi : ContentPage
    {
        /// <summary>
        /// Shows one news item; it is pushed on the navigation stack, so the back button closes
        /// it.
        /// </summary>
        public HaberDetaySayfasi(BilgilendirmeInfo bilgilendirmeInfo)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            lblBaslik.Text = bilgilendirmeInfo.BASLIK;
            lblTarih.Text = bilgilendirmeInfo.KAYIT_TARIHI.ToString("dd/MM/yyyy");
            htmlRender.Html = bilgilendirmeInfo.METIN;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Haberler);
        }
    }
}
