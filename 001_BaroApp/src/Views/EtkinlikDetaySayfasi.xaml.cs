/*
 * Fills a modal page from a BilgilendirmeInfo item, showing its title, date, HTML body and image,
 * and pops itself when the close button is pressed.
 */
using System;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EtkinlikDetaySayfasi : ContentPage
    {
        public EtkinlikDetaySayfasi()
        {
            InitializeComponent();
        }

        public EtkinlikDetaySayfasi(BilgilendirmeInfo bilgilendirmeInfo)
        {
            InitializeComponent();
            lblBaslik.Text = bilgilendirmeInfo.BASLIK;
            lblTarih.Text = bilgilendirmeInfo.KAYIT_TARIHI.ToString("dd/MM/yyyy");
            htmlRender.Html = bilgilendirmeInfo.METIN;

            // With no mobile image path, a fixed image under App.MainUrl is shown instead.
            if (string.IsNullOrEmpty(bilgilendirmeInfo.MOBIL_RESIM_DOSYA_YOLU))
                haberResmi.Source = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
            else
                haberResmi.Source = bilgilendirmeInfo.MOBIL_RESIM_DOSYA_YOLU;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each time the page appears, the Etkinlikler menu entry is marked active.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Etkinlikler);
        }

        private async void btnKapat_Clicked(object sender, EventArgs e)
        {
            // The page must have been pushed modally for this pop to close it.
            await Navigation.PopModalAsync();
        }
    }
}
