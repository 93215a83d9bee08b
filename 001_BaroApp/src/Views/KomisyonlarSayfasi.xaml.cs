/*
 * Lists commissions and opens a detail page for the one tapped. The constructor starts
 * KomisyonGetir, which shows the loading popup, fetches one page of records, binds it to
 * listViewKomisyonlar and hides the popup. On an exception it hides the popup and pushes a failure
 * popup carrying the message. Both pages pass EMenu.Komisyonlar to the menu check when they
 * appear.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALLAVIO.Elements;
using BaroApp.Enums;
using BaroApp.Entities;
using BaroApp.Managers;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KomisyonlarSayfasi : RallavioContentPage
    {
        public KomisyonlarSayfasi() : base("#3246ad")
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            // The returned Task is discarded, so construction finishes while the request is still
            // running.
            KomisyonGetir();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Views.Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Komisyonlar);
        }

        private async Task KomisyonGetir()
        {
            try
            {
                await App.LoadingPopupGosterAsync();
                // Only the first page is requested, so at most 100 records are listed for BARO_ID
                // 42. Showing more would need further SayfaNo values.
                var komisyonlar = await KomisyonManager.KomisyonGetir(new KomisyonlarAramaInfo { BARO_ID= 42, SayfaNo = 1, SayfaBasinaKayitSayisi = 100 });
                this.listViewKomisyonlar.ItemsSource = komisyonlar;
                await App.LoadingPopupGizleAsync();
            }
            catch (Exception ex)
            {
                // KomisyonGetir is not awaited, so its failure is shown here.
                await App.LoadingPopupGizleAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var arguman = e as TappedEventArgs;
            // If the tap parameter is not a KomisyonInfo, info is null and the tap does nothing.
            KomisyonInfo info = arguman.Parameter as KomisyonInfo;
            if (info != null)
            {
                // The detail page takes only the id and loads the rest itself. The name becomes
                // the title, and false pushes the page without animation.
                await this.Navigation.PushAsync(new KomisyonDetaySayfasi(info.KOMISYON_ID) { Title = info.KOMISYON_ADI }, false);
            }
        }

    }
}
