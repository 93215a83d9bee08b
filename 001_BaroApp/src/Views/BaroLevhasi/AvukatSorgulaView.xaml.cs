/*
 * Runs the lawyer lookup screen. The constructor sizes controls from the screen dimensions, and
 * three text handlers limit the name and registry fields as the user types. A click sends one
 * search request and masks or formats each result's contact fields according to the bar's privacy
 * preferences and the login state. The list is then shown. Tapping an item's photo, phone or mail
 * icon loads the photo into an overlay, opens the dialer or opens the message page, reading the
 * tapped row from the image source's BindingContext.
 */
using RALLAVIO.Elements;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Help;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Plugin.Messaging;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.BaroLevhasi
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvukatSorgulaView : ContentView
    {
        /// <summary>
        /// Allows only Latin letters, the Turkish letters listed and whitespace. The pattern uses
        /// `*`, so an empty string also matches and a field can be cleared.
        /// </summary>
        readonly Regex sadeceKarakterRegex = new Regex(@"^[A-Za-zşŞıİçÇöÖüÜĞğ\s]*$");
        /// <summary>
        /// Allows digits only, and an empty string also matches. This keeps entryBaro's text
        /// parseable by Convert.ToInt32 except for overflow.
        /// </summary>
        readonly Regex sadeceSayiRegex = new Regex("^[0-9]*$");
        /// <summary>
        /// Each result row's first grid row is given 10% of the screen height. For example, a
        /// screen height of 800 gives 80.
        /// </summary>
        GridLength grid1_boy = new GridLength((App.ekranAyarlari.EkranBoy * 0.1));

        public AvukatSorgulaView()
        {

            InitializeComponent();
            // All sizes are fractions of the screen size. With an 800 by 400 screen, frmSorgula is
            // 172 wide and 56 high, the list 632 high and each entry 56 high.
            frmSorgula.WidthRequest = (App.ekranAyarlari.EkranEn) * 0.43;
            frmSorgula.HeightRequest = (App.ekranAyarlari.EkranBoy) * 0.07;

            stkList.HeightRequest = (App.ekranAyarlari.EkranBoy) * 0.79;

            entryAdi.HeightRequest = (App.ekranAyarlari.EkranBoy) * 0.07;
            entryBaro.HeightRequest = (App.ekranAyarlari.EkranBoy) * 0.07;
            entrySoyadi.HeightRequest = (App.ekranAyarlari.EkranBoy) * 0.07;



        }

        private async void AvukatSorgulaClick(object sender, EventArgs e)
        {
            // Drops focus from all three entries before any popup or loading overlay is shown.
            entryAdi.Unfocus();
            entryBaro.Unfocus();
            entrySoyadi.Unfocus();
            // The search needs at least one filled field. If all three are null or empty, it shows
            // an info popup and sends no request.
            if (string.IsNullOrEmpty(entryAdi.Text) && string.IsNullOrEmpty(entryBaro.Text) && string.IsNullOrEmpty(entrySoyadi.Text))
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Sorgulama yapabilmek için en az 1 alan doldurunuz!", EIslemSonucSimgesi.Bilgi, false));
                return;
            }

            // Asks for up to 10000 records on page 1, so the whole result comes back in one page.
            // The login flag sent to the server is BeniHatirlaAyarlari.kullaniciGirisYaptiMi, not
            // App.aktifKullaniciBilgisi.
            BaroLevhasiAramaInfo baroLevhasiAramaInfo = new BaroLevhasiAramaInfo()
            {
                ADI = entryAdi.Text,
                SOYADI = entrySoyadi.Text,
                sayfaBasinaKayitSayisi = 10000,
                sayfaNo = 1,
                SORGU_TIPI = (int)SellaTroLevhasiSorgulamaTipi.Avukat,
                MOBILDEN_GELEN_SORGU = true,
                KULLANICI_GIRIS_YAPTI_MI = BeniHatirlaAyarlari.kullaniciGirisYaptiMi
            };
            try
            {
                if (!string.IsNullOrEmpty(entryBaro.Text))
                {
                    // The regex allows only digits, but a number larger than int.MaxValue still
                    // throws OverflowException. The catch below turns that into a failure popup.
                    baroLevhasiAramaInfo.BARO_SICIL_NO = Convert.ToInt32(entryBaro.Text);
                }
                await App.LoadingPopupGosterAsync();

                var result = await BaroLevhasiManager.BaroLevhasiGetir(baroLevhasiAramaInfo);

                foreach (var item in result)
                {
                    // For an anonymous user, each field is handled by the bar's privacy
                    // preferences. For a logged-in user, only the two phone numbers get a leading
                    // zero.
                    if (App.aktifKullaniciBilgisi == null)
                    {
                        // Goes through every preference in turn. A preference set to login-only
                        // overwrites the matching field with a notice. Any other option prefixes
                        // "0" onto a non-empty cell or work phone, and a null or empty phone
                        // becomes string.Empty.
                        foreach (var s in App.BaroGizlilikTercihleri)
                        {
                            //Seçeneğe göre ilgili alan gösterilir
                            if (s.BARO_TERCIH_SECENEK_ID == (int)EBarotercihSecenekleri.SadeceLoginOlanKisilereGosterilsin)
                            {
                                if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiCepTelefonBilgisiGoster)
                                {
                                    // The notice replaces the real number in the row itself.
                                    // Telefon_Tapped and Mail_Tapped read this same property
                                    // later.
                                    item.CEP_TELEFONU = "Cep telefonu bilgisi için üye girişi yapınız.";
                                }
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiAvukatResimGoster)
                                {
                                    item.RESIM = "Resim bilgisi için üye girişi yapınız.";
                                }
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiSicilNumarasiGoster)
                                {
                                    item.AVUKAT_SICIL_NO = "Avukat Sicil Numarası için üye girişi yapınız.";
                                }
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiIsTelefonBilgisiGoster)
                                {
                                    item.IS_TELEFONU = "İş telefonu bilgisi için üye girişi yapınız.";
                                }
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiEMailGoster)
                                {
                                    item.E_POSTA = "E posta bilgisi için üye girişi yapınız.";
                                }
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiAdresGoster)
                                {
                                    item.ADRES = "Adres bilgisi için üye girişi yapınız.";
                                }
                            }
                            //Seçeneğe göre ilgili alan gösterilir
                            else
                            {
                                if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiCepTelefonBilgisiGoster)
                                    item.CEP_TELEFONU = !string.IsNullOrEmpty(item.CEP_TELEFONU)
                                        ? "0" + item.CEP_TELEFONU
                                        : string.Empty;
                                else if (s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiIsTelefonBilgisiGoster)
                                    item.IS_TELEFONU = !string.IsNullOrEmpty(item.IS_TELEFONU)
                                        ? "0" + item.IS_TELEFONU
                                        : string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Adds a leading zero to non-empty numbers. For example, "5321234567"
                        // becomes "05321234567", and null becomes an empty string.
                        item.CEP_TELEFONU = !string.IsNullOrEmpty(item.CEP_TELEFONU) ? "0" + item.CEP_TELEFONU : string.Empty;
                        item.IS_TELEFONU = !string.IsNullOrEmpty(item.IS_TELEFONU) ? "0" + item.IS_TELEFONU : string.Empty;
                    }
                    // Every row gets the same row height, taken from grid1_boy.
                    item.GRID1_BOY = grid1_boy;
                }

                // Hides the loading popup before the list is bound. The catch also hides it, so a
                // failed request does not leave it on screen.
                await App.LoadingPopupGizleAsync();
                // The list is made visible only for a non-null result, but ItemsSource is assigned
                // either way.
                if(result != null)
                {
                    avukatList.IsVisible = true;
                }
                avukatList.ItemsSource = result;
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                // Any exception from parsing, the request or the row handling shows its message in
                // a failure popup.
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }

        }
        private void AvukatList_ItemTapped(object sender, ItemTappedEventArgs e)
        {

        }

        private void AvukatList_OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {

        }

        private void AvukatList_OnRefreshing(object sender, EventArgs e)
        {

        }


        private async void Image_Tapped(object sender, EventArgs e)
        {
            // The tapped image's source carries the row's BindingContext, and that is cast to
            // BaroLevhasiInfo to identify the lawyer.
            var image = sender as Image;
            var selectedBarolari = image.Source.BindingContext;
            BaroLevhasiInfo info = selectedBarolari as BaroLevhasiInfo;


            // A bar with no photo preference shows the photo as the "everyone" choice does.
            if (App.BaroGizlilikTercihleri?.SingleOrDefault(s => s.BARO_TERCIH_TURU_ID == (int)SellaTroTercihTurleri.BaroLevhasiAvukatResimGoster)?.BARO_TERCIH_SECENEK_ID == (int)EBarotercihSecenekleri.SadeceLoginOlanKisilereGosterilsin)
            {
                // Uses App.aktifKullaniciBilgisi as the login test. An anonymous user sees the
                // default icon and a warning text instead of a request.
                if (App.aktifKullaniciBilgisi == null)
                {
                    info.RESIMIMGS = ImageSource.FromFile("icon.png");
                    uyari.Text = "Avukat resmi görüntüleyebilmek için kullanıcı girişi yapmanız gerekmektedir.";
                }
                else
                {
                    // Fetches the photo as a string, keyed by TC_KIMLIK_NO and the row's TIP used
                    // as the query type.
                    string imgSees = await BaroLevhasiManager.AvukatResimGetir(new BaroLevhasiAramaInfo()
                    {
                        TC_KIMLIK_NO = info.TC_KIMLIK_NO,
                        SORGU_TIPI = info.TIP
                    });

                    // Only a string starting with "/" is decoded. Everything after the first comma
                    // is read as Base64. If there is no comma, IndexOf returns -1 and Substring(0)
                    // takes the whole string. Any other reply falls back to icon.png.
                    if (imgSees.StartsWith("/"))
                    {
                        string imagestr = imgSees;
                        int isBase64 = imagestr.IndexOf(",");
                        string base64Image = imagestr.Substring(isBase64 + 1);
                        // The stream factory decodes the Base64 text again each time the image
                        // source asks for a stream.
                        ImageSource b64Image = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(base64Image)));

                        info.RESIMIMGS = b64Image;
                    }
                    else
                    {
                        ImageSource defaultImage = ImageSource.FromFile("icon.png");

                        info.RESIMIMGS = defaultImage;
                    }
                }

            }
            else
            {
                // Same fetch and decode as the logged-in branch. It runs when the photo preference
                // is missing or not login-only.
                string imgSees = await BaroLevhasiManager.AvukatResimGetir(new BaroLevhasiAramaInfo()
                {
                    TC_KIMLIK_NO = info.TC_KIMLIK_NO,
                    SORGU_TIPI = info.TIP
                });

                if (imgSees.StartsWith("/"))
                {
                    string imagestr = imgSees;
                    int isBase64 = imagestr.IndexOf(",");
                    string base64Image = imagestr.Substring(isBase64 + 1);
                    ImageSource b64Image = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(base64Image)));

                    info.RESIMIMGS = b64Image;
                }
                else
                {
                    ImageSource defaultImage = ImageSource.FromFile("icon.png");

                    info.RESIMIMGS = defaultImage;
                }
            }

            // Shows the chosen image and the lawyer's name in the AvukatResim overlay. ResimKapat
            // hides it again.
            resim1.Source = info.RESIMIMGS;
            adSoyad.Text = info.AD_SOYAD;
            AvukatResim.IsVisible = true;

        }

        private async void Telefon_Tapped(object sender, EventArgs e)
        {
            // Dialing needs BeniHatirlaAyarlari.kullaniciGirisYaptiMi to be true. Otherwise a
            // warning popup is shown.
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi == true)
            {
                var image = sender as Image;
                var selectedBarolari = image.Source.BindingContext;
                BaroLevhasiInfo info = new BaroLevhasiInfo();
                info = (BaroLevhasiInfo)selectedBarolari;

                string cepNo = "";
                string fullCepNo = "";
                if (!string.IsNullOrEmpty(info.CEP_TELEFONU))
                {
                    cepNo = info.CEP_TELEFONU;

                    // Removes parentheses and hyphens, then trims only the ends, so inner spaces
                    // stay.
                    if (cepNo.Contains("("))
                    {
                        cepNo = cepNo.Replace("(", string.Empty);
                    }
                    if (cepNo.Contains(")"))
                    {
                        cepNo = cepNo.Replace(")", string.Empty);
                    }
                    if (cepNo.Contains("-"))
                    {
                        cepNo = cepNo.Replace("-", string.Empty);
                    }

                    fullCepNo = cepNo.Trim();

                    // Adds a zero to numbers shorter than 11 characters. For example,
                    // "532123-45-67" becomes "5321234567" and then "05321234567". A number that
                    // already has its zero from the search, such as "05321234567", is left
                    // unchanged.
                    if (fullCepNo.Length < 11)
                    {
                        fullCepNo = "0" + fullCepNo;
                    }
                    if (!string.IsNullOrEmpty(cepNo))
                    {
                        var phoneDialer = CrossMessaging.Current.PhoneDialer;
                        // The call is placed only when the platform dialer reports it can make
                        // calls. Otherwise nothing happens and no message is shown.
                        if (phoneDialer.CanMakePhoneCall && !string.IsNullOrEmpty(fullCepNo))
                            phoneDialer.MakePhoneCall(fullCepNo);
                    }
                }
                else
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Kayıtlı cep telefon numarası bulunmamaktadır.", EIslemSonucSimgesi.Uyari, false));

            }
            else
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Arama Yapmak için kullanıcı girişi yapmalısınız.", EIslemSonucSimgesi.Uyari, false));

        }

        private async void Mail_Tapped(object sender, EventArgs e)
        {
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi == true)
            {
                var image = sender as Image;
                var selectedBarolari = image.Source.BindingContext;
                BaroLevhasiInfo info = new BaroLevhasiInfo();
                info = (BaroLevhasiInfo)selectedBarolari;
                // The message page receives the cell phone number, not the e-mail address. When
                // the number is empty, it receives a notice text and isThere set to false.
                string cepTel = info.CEP_TELEFONU;
                bool isThere = true;

                if (string.IsNullOrEmpty(cepTel))
                {
                    cepTel = "Kayıtlı Cep Tel. Numarası bulunmamaktadır.";
                    isThere = false;

                }
                // Pushes the page onto the view's Navigation stack. The page is not opened as a
                // popup.
                await Navigation.PushAsync(new MesajGonderSayfasi(cepTel, isThere));
            }
            else
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Sms Göndermek için kullanıcı girişi yapmalısınız.", EIslemSonucSimgesi.Uyari, false));
        }
        private void ResimKapat(object sender, EventArgs e)
        {
            AvukatResim.IsVisible = false;
        }
        #region EntryText

        private void EntryAdi_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A change that breaks the letters-only rule is reverted to the previous text. For
            // example, typing "3" after "Ali" restores "Ali".
            if (!sadeceKarakterRegex.IsMatch(entryAdi?.Text))
            {
                entryAdi.Text = e.OldTextValue ?? string.Empty;
            }
        }
        private void EntrySoyadi_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!sadeceKarakterRegex.IsMatch(entrySoyadi?.Text))
            {
                entrySoyadi.Text = e.OldTextValue ?? string.Empty;
            }
        }
        private void EntryBaro_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!sadeceSayiRegex.IsMatch(entryBaro?.Text))
            {
                // A non-digit keystroke restores the previous value, so entryBaro holds only
                // digits.
                entryBaro.Text = e.OldTextValue ?? string.Empty;
            }
        }

        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            LoginPageEntry rallavioEntry = sender as LoginPageEntry;
            // Focus moves forward only when the entry's return parameter is "ileri". The target is
            // named by the entry's rallavioCommand.
            if (rallavioEntry?.ReturnCommandParameter?.ToString() == "ileri")
                Siradaki(rallavioEntry?.rallavioCommand?.ToString());
        }
        void Siradaki(string param)
        {
            // Only "entrySoyadi" and "entryBaro" are handled. Any other name leaves focus where it
            // is.
            switch (param)
            {
                case "entrySoyadi":
                    entrySoyadi.Focus();
                    break;
                case "entryBaro":
                    entryBaro.Focus();
                    break;
            }
        }
        #endregion
    }
}
