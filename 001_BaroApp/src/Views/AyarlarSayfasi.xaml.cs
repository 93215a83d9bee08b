/*
 * Settings page with three kinds of action. An info item shows a popup built around App.BaroAdi, a
 * share button sends both store links through the platform share sheet, and three tap handlers
 * each open one store listing chosen by the runtime platform. None of these handlers is attached
 * in this code, so they depend on the markup loaded by InitializeComponent. Each time the page
 * appears, it passes EMenu.Ayarlar to the master menu.
 */
using System;
using RALLAVIO.Elements;
using BaroApp.Entities;
using BaroApp.Enums;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    /// <summary>
    ///     <version>1.0.0</version>
    ///     <createdDate>28.09.2018</createdDate>
    ///     <lastUpdatedDate>07.12.2018</lastUpdatedDate>
    ///     <description>
    ///         Ayarlar Sayfasıdır. Uygulama Hakkında, Uygulamayı Paylaş
    ///         ve Diğer Uygulamalar özelliklerini barındırır.
    ///     </description>
    /// </summary>

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AyarlarSayfasi : RallavioContentPage

    {
        public AyarlarSayfasi() : base("#3246ad")
        {
            // This builds the controls declared in markup and connects the event handlers below,
            // so it must run before the page is shown.
            InitializeComponent();
        }

        /// <summary>
        /// <version>1.0.0</version>
        /// <createdDate>28.09.2018</createdDate>
        /// <lastUpdatedDate>10.12.2018</lastUpdatedDate>
        /// <description>Uygulama Hakkında Sağ Üst Köşede Bulunan Menü Item Alanı</description>
        /// </summary>

        private async void UygulamaHakkindaMenuItem_OnClicked(object sender, EventArgs e)
        {
            // With App.BaroAdi set to "X", the message reads "X Barosu'na ait haber, ..." as one
            // sentence, since the pieces are joined with single spaces.
            var contentPageMessage = App.BaroAdi +
                " Barosu'na ait haber, duyuru ve etkinliklerden haberdar olabileceğiniz" + " " +
                "mobil uygulamasıdır.";
            
            // The second PushAsync argument is false, so the popup opens without an animation. The
            // method is async void, so an exception thrown here is not returned to any caller.
            await PopupNavigation.Instance.PushAsync(new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(contentPageMessage, EIslemSonucSimgesi.Bilgi, false), false);
        }

        /// <summary>
        /// <version>1.0.0</version>
        /// <createdDate>28.09.2018</createdDate>
        /// <lastUpdatedDate>10.12.2018</lastUpdatedDate>
        /// <description>Uygulamayı paylaş özelliği</description>
        /// </summary>

        private async void TavsiyeEtButton_Clicked(object sender, EventArgs e)
        {
            // The share text holds both store links one after the other, separated by two spaces,
            // so either platform's user gets both links. The Title labels the share dialog.
            await Xamarin.Essentials.Share.RequestAsync( new Xamarin.Essentials.ShareTextRequest
            {
                Text = App.BaroAdi + " Barosu Android Uygulaması için " +  App.BaroAndroidUrl + "  " +
                       App.BaroAdi + " Barosu iOS Uygulaması için " + App.BaroIOSUrl,
                Title = "Tavsiye Et"
            });
        }

        /// <summary>
        /// <version>1.0.0</version>
        /// <createdDate>05.12.2018</createdDate>
        /// <lastUpdatedDate>07.12.2018</lastUpdatedDate>
        /// <description>Diğer uygulamalar bölümünden ilgili uygulamayı marketten görüntüle özelliği</description>
        /// </summary>

        private void OcasMobilUygulamaMarketteGoruntule_OnTapped(object sender, EventArgs e)
        {
            // Only the exact string "iOS" selects the first link; every other platform value,
            // Android included, opens the second.
            Device.OpenUri(Device.RuntimePlatform == "iOS"
                ? new Uri("https://itunes.apple.com/us/app/ocas/id1352980542?l=tr&ls=1&mt=8")
                : new Uri("https://play.google.com/store/apps/details?id=com.valtato.Ocas&hl=tr"));
        }
        
        private void UzasMobilUygulamaMarketteGoruntule_OnTapped(object sender, EventArgs e)
        {
            Device.OpenUri(Device.RuntimePlatform == "iOS"
                ? new Uri("https://itunes.apple.com/us/app/uzas/id1377170032?l=tr&ls=1&mt=8")
                : new Uri("https://play.google.com/store/apps/details?id=com.valtato.UZAS"));
        }
        
        private void AyasMobilUygulamaMarketteGoruntule_OnTapped(object sender, EventArgs e)
        {
            Device.OpenUri(Device.RuntimePlatform == "iOS"
                ? new Uri("https://itunes.apple.com/us/app/ayas/id1377108757?l=tr")
                : new Uri("https://play.google.com/store/apps/details?id=com.zenvevio.AYAS"));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
                    // This runs after base.OnAppearing, so it repeats on every return to this
                    // page, not just the first visit.
                    Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Ayarlar);
        }
    }
}
