/*
 * Shows the result list of a search on a results page, and handles the image taps inside each
 * result row. The constructor that takes search criteria starts an unawaited load that fills
 * lstvwStajListesi when it finishes. Every tap handler gets its row item from the tapped Image's
 * Source.BindingContext and casts it to BaroLevhasiInfo. The SMS and call handlers run only while
 * BeniHatirlaAyarlari.kullaniciGirisYaptiMi is true. ResimGoster fills and shows the AvukatResim
 * overlay, and ResimKapat hides it again.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Help;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using Plugin.Messaging;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StajyerSonucSayfasi : ContentPage
    {
        /// <summary>
        /// Loads no data, so the list stays empty unless ItemsSource is set elsewhere.
        /// </summary>
        public StajyerSonucSayfasi()
        {
            InitializeComponent();
        }

        public StajyerSonucSayfasi(BaroLevhasiAramaInfo kriter)
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, "");
            // This async void call is not awaited, so the page is built and can appear before the
            // results arrive.
            LevhaSorgulamaSonucGetir(kriter);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including a return from a page pushed by the handlers
            // below.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.BaroLevhasi);

        }

        private async void LevhaSorgulamaSonucGetir(BaroLevhasiAramaInfo kriter)
        {
            IsBusy = true;
            try
            {
                IEnumerable<BaroLevhasiInfo> aySonucListe = await BaroLevhasiManager.BaroLevhasiGetir(kriter);
                lstvwStajListesi.ItemsSource = aySonucListe;
            }
            finally
            {
                IsBusy = false;
            }
        }

        void SmsGonder(object sender, EventArgs e)
        {
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {

                var ImageControl = (Image)sender;
                // The cast below throws if this context is not a BaroLevhasiInfo.
                var DataSource = ImageControl.Source.BindingContext;
                BaroLevhasiInfo gs = new BaroLevhasiInfo();
                gs = (BaroLevhasiInfo)DataSource;
                string number = (gs.CEP_TELEFONU);
                bool smsGonderLink = true;

                // An empty number is replaced by message text, and false is passed so the next
                // page gets no number to send to.
                if (String.IsNullOrEmpty(number))
                {
                    number = "Kayıtlı Cep Tel. Numarası bulunmamaktadır.";
                    smsGonderLink = false;
                }
                Navigation.PushAsync(new MesajGonderSayfasi(number, smsGonderLink));

            }
            else
            {
                DisplayAlert("Uyarı", "Sms göndermek için kullanıcı girişi yapmalısınız.", "Tamam");
            }
        }

        void Call(object sender, EventArgs e)
        {
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                var ImageControl = (Image)sender;
                var DataSource = ImageControl.Source.BindingContext;
                BaroLevhasiInfo gs = new BaroLevhasiInfo();
                gs = (BaroLevhasiInfo)DataSource;
                string number = "";
                string dialNumber = "";
                if (!String.IsNullOrEmpty(gs.CEP_TELEFONU))
                {
                    number = (gs.CEP_TELEFONU);
                    // Parentheses and dashes are stripped one kind at a time before the space
                    // removal below.
                    if (number.Contains("("))
                    {
                        number = number.Replace("(", string.Empty);
                    }
                    if (number.Contains(")"))
                    {
                        number = number.Replace(")", string.Empty);
                    }
                    if (number.Contains("-"))
                    {
                        number = number.Replace("-", string.Empty);
                    }

                    // Inner spaces are removed too, so "(5xx) xxx-xxxx" becomes the 10 digits
                    // "5xxxxxxxxx", which get a leading "0" to make 11 characters.
                    dialNumber = number.Replace(" ", string.Empty).Trim();
                    // A result that already has 11 or more characters is dialled unchanged.
                    if (dialNumber.Length < 11)
                    {
                        dialNumber = "0" + dialNumber;
                    }
                    if (!String.IsNullOrEmpty(number))
                    {
                        var phoneDialer = CrossMessaging.Current.PhoneDialer;
                        // If the device cannot place calls, the tap does nothing and shows no
                        // message.
                        if (phoneDialer.CanMakePhoneCall && !String.IsNullOrEmpty(dialNumber))
                            phoneDialer.MakePhoneCall(dialNumber);
                    }
                }
                else
                {
                    DisplayAlert("Uyarı", "Kayıtlı bir cep telefonu numarası bulunmamaktadır .", "Tamam");
                }
            }
            else
            {
                DisplayAlert("Uyarı", "Arama yapmak için kullanıcı girişi yapmalısınız.", "Tamam");
            }
        }

        async void ResimGoster(object sender, EventArgs e)
        {
            var ImageControl = (Image)sender;
            var DataSource = ImageControl.Source.BindingContext;
            BaroLevhasiInfo gs = new BaroLevhasiInfo();
            gs = (BaroLevhasiInfo)DataSource;
            ImageSource img;

            // The photo is requested with the row's TC_KIMLIK_NO and TIP.
            var resim = await BaroLevhasiManager.AvukatResimGetir(new BaroLevhasiAramaInfo() { TC_KIMLIK_NO = gs.TC_KIMLIK_NO, SORGU_TIPI = gs.TIP });
            // A reply starting with "/" is treated as image data, and the text after the first
            // comma is decoded as base64. If there is no comma, IndexOf returns -1 and
            // Substring(0) keeps the whole string.
            if (resim.StartsWith("/"))
            {

                string inputText = resim;
                int index = inputText.IndexOf(",");
                string base64 = inputText.Substring(index + 1);

                // The factory opens a new MemoryStream each time the source is read.
                img = ImageSource.FromStream(() => { return new System.IO.MemoryStream(Convert.FromBase64String(base64)); });
                gs.RESIMIMGS = img;
            }
            else
            {
                // Any other reply falls back to the bundled icon.png.
                img = ImageSource.FromFile("icon.png");
                gs.RESIMIMGS = img;
            }
            // The image is also stored on the row item as RESIMIMGS before the overlay is shown.
            resim1.Source = gs.RESIMIMGS;
            adSoyad.Text = gs.AD_SOYAD;
            AvukatResim.IsVisible = true;
        }

        void ResimKapat(object sender, EventArgs e)
        {
            // Only hides the overlay. The image stays in the row item's RESIMIMGS.
            AvukatResim.IsVisible = false;
        }
    }
}
