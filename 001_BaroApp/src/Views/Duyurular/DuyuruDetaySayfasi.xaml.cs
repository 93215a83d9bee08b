/*
 * Shows one announcement's title, date and HTML body on a modal page, marks the announcements menu
 * entry active on each appearance, and pops the modal on close.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Views.Menu;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Duyurular
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuyuruDetaySayfasi : ContentPage
    {
        public DuyuruDetaySayfasi()
        {
            InitializeComponent();
        }

        public DuyuruDetaySayfasi(BilgilendirmeInfo bilgilendirmeInfo)
        {
            InitializeComponent();

            lblBaslik.Text = bilgilendirmeInfo.BASLIK;
            // Each "/" becomes the current culture's date separator, so the output is not always
            // slash-separated.
            lblTarih.Text = bilgilendirmeInfo.KAYIT_TARIHI.ToString("dd/MM/yyyy");
            htmlRender.Html = bilgilendirmeInfo.METIN;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Duyurular);
        }

        private async void btnKapat_Clicked(object sender, EventArgs e)
        {
            // This pops the top modal page without animation.
            await Navigation.PopModalAsync(false);
        }
    }
}
