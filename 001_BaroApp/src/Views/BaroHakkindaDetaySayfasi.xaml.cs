/*
 * Shows HTML detail content fetched by the fixed-info type id passed to the constructor. The
 * constructor sizes the web view to the screen and starts Ayarlar without awaiting it. Ayarlar
 * fetches the detail behind a loading popup, then renders its HTML or shows an empty-content frame
 * instead; errors appear in a result popup.
 */
using System;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALLAVIO.Elements;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroHakkindaDetaySayfasi : RallavioContentPage
    {
        private readonly int sabitBilgiTurId;
        private BaroHakkindaDetayInfo kisiBilgileriDetay = null;

        public BaroHakkindaDetaySayfasi(int sabitBilgiTurId) : base("#3246ad")
        {
            this.sabitBilgiTurId = sabitBilgiTurId;
            this.InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            wvDetay.HeightRequest = App.ekranAyarlari.EkranBoy;
            wvDetay.WidthRequest = App.ekranAyarlari.EkranEn;

            Ayarlar();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so the Baro menu entry is marked active again when
            // the user returns to this page.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Baro);
        }

        public async void Ayarlar()
        {


            // A loaded detail stays in the field, so later calls do nothing; a null result leaves
            // it null, so a later call fetches again.
            if (kisiBilgileriDetay == null)
            {
                try
                {
                    await App.LoadingPopupGosterAsync();
                    kisiBilgileriDetay = await SabitBilgiManager.SabitBilgiGetirDetay(this.sabitBilgiTurId);
                    await App.LoadingPopupGizleAsync();
                    if (kisiBilgileriDetay != null)
                    {
                        htmlRender.Html = kisiBilgileriDetay?.SABIT_BILGI_ICERIK;
                    }
                    else
                    {
                        icerikYokframe.IsVisible = true;
                        wvDetay.IsVisible = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the fetch skips the earlier hide call, so the loading
                    // popup must be closed here too.
                    await App.LoadingPopupGizleAsync();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
                }
            }
      
        }

      
       
    }
}
