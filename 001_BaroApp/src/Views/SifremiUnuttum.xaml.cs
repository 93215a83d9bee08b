/*
 * A password-reset page checks the ID number and phone fields, converts the phone to digits only
 * and sends both through KullaniciManager.KullaniciSifremiUnuttum. It shows the outcome in an
 * IslemSonucPopup. While the user types, the phone field is reformatted to the 0-###-###-####
 * pattern. The send handler expects that 14-character form.
 */
using System;

using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SifremiUnuttum : ContentPage
    {
        #region Constractor

        public SifremiUnuttum()
        {
            InitializeComponent();
            // The scroll view is sized to the screen height from App.ekranAyarlari.
            scrollViewKullaniciSifremiUnuttum.HeightRequest = App.ekranAyarlari.EkranBoy;
        }

        #endregion


        #region Override Methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each time the page appears, it reports EMenu.Anasayfa to the menu master.
            BaroApp.Views.Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(BaroApp.Enums.EMenu.Anasayfa);
        }

        #endregion


        #region Custom Events

        private async void YeniSifreGonder_OnClicked(object sender, EventArgs e)
        {
            string tcKimlikNo = entryTcKimlikNo.Text;
            string cepTelefonu = entryCepTelefonuNumarasi.Text;
            string mesaj = string.Empty;

            // A phone formatted by the TextChanged handler is exactly 14 characters, so anything
            // shorter means incomplete input.
            if (string.IsNullOrEmpty(cepTelefonu) || string.IsNullOrEmpty(tcKimlikNo) || cepTelefonu.Length < 14)
            {
                mesaj = "Lütfen ilgili alanları doldurunuz.";
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(mesaj, EIslemSonucSimgesi.Uyari, false), true);
                return;
            }

            // For example, "0-555-123-4567" gives "-555-123-4567" here and "5551234567" once the
            // dashes are removed, which drops the leading digit.
            cepTelefonu = cepTelefonu.Substring(1, 13);
            cepTelefonu = cepTelefonu.Replace("-", "");

            KullaniciSifremiUnuttumParametreInfo istek = new KullaniciSifremiUnuttumParametreInfo
            {
                kullaniciDurum = 1,
                phonenumber = cepTelefonu,
                tcKimlikNo = tcKimlikNo
            };

            // The loading popup stays open until after the result popup is pushed.
            await App.LoadingPopupGosterAsync();
            IslemSonuc sonuc = await KullaniciManager.KullaniciSifremiUnuttum(istek);
            if (sonuc.basariDurumu)
            {
                // Both fields are cleared only when the request succeeds, so the user can correct
                // the input after a failure.
                entryTcKimlikNo.Text = null;
                entryCepTelefonuNumarasi.Text = null;
                mesaj = "Şifreniz başarılı bir şekilde değiştirilmiştir.";
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(mesaj, EIslemSonucSimgesi.Basarili, false), true);
            }
            else
            {
                // On failure, the service's own message is shown instead of a fixed text.
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(sonuc.mesaj, EIslemSonucSimgesi.Basarisiz, false), true);
            }
            await App.LoadingPopupGizleAsync();
        }

        private void EntryCepTelefonuNumarasi_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(((Entry)sender).Text))
            {
                string _text = ((Entry)sender).Text.Replace("-", "");
                bool isconverted = false;

                // Formatting starts once exactly 11 digits are present. For example, "05551234567"
                // parses to 5551234567, and the leading 0 placeholder pads it back to
                // "0-555-123-4567".
                if (((Entry)sender).Text.Replace("-", "").Trim().Length == 11)
                {
                    if (!isconverted)
                    {
                        double value = double.Parse(_text);
                        ((Entry)sender).Text = string.Format("{0:0-###-###-####}", value);

                        isconverted = true;
                    }
                }

                // Input beyond 11 digits loses its last character and is written back without
                // dashes.
                if (_text.Length > 11)
                {
                    _text = _text.Remove(_text.Length - 1);
                    ((Entry)sender).Text = _text;
                }
            }
        }

        #endregion

    }
}
