/*
 * Lets a user search the bar registry by first name, surname or registry number and shows the
 * matches in a list. Each entry's text-changed handler undoes any keystroke that breaks its
 * allowed pattern. The search button builds a query, calls the registry manager and then rewrites
 * each result's contact fields: a visitor who is not logged in sees a login prompt for fields
 * hidden by the bar's privacy settings, and a logged-in user gets a leading zero added to both
 * phone numbers. Tapping a row's icons shows the person's photo, dials their mobile, or opens the
 * message page; the last two require login.
 */
using System;
using System.IO;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Help;
using BaroApp.Managers;
using BaroApp.Views.Popup;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.BaroLevhasi
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StajyerSorgulaView : ContentView
    {
        /// <summary>
        /// Allows only ASCII letters, Turkish letters and whitespace. Because of the star, an empty
        /// string also matches, so a field can be cleared.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex sadeceKarakterRegex =
           new System.Text.RegularExpressions.Regex(@"^[A-Za-zşŞıİçÇöÖüÜĞğ\s]*$");

        private readonly System.Text.RegularExpressions.Regex sadeceSayiRegex = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");

        /// <summary>
        /// Row height is 10% of the screen height. The search handler copies it onto every result
        /// item so the item template can bind to it.
        /// </summary>
        private readonly GridLength grid1_boy = new GridLength(App.ekranAyarlari.EkranBoy * 0.10);

        public StajyerSorgulaView()
        {
            InitializeComponent();
            // All sizes are fractions of the screen size. For example, on a screen 800 units tall
            // the list gets 632 units and each entry gets 56.
            this.frmSorgula.WidthRequest = App.ekranAyarlari.EkranEn * 0.43;
            this.frmSorgula.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            this.stkList.HeightRequest = App.ekranAyarlari.EkranBoy * 0.79;
            this.entryAdi.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            this.entryBaro.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            this.entrySoyadi.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
        }

        private async void StajyerSorgulaClick(object sender, EventArgs e)
        {
            this.entryAdi.Unfocus();
            this.entryBaro.Unfocus();
            this.entrySoyadi.Unfocus();
            // Searching needs at least one field. With all three empty, the handler shows an info
            // popup and returns before any loading popup or service call.
            if (string.IsNullOrEmpty(entryAdi.Text) && string.IsNullOrEmpty(entryBaro.Text) && string.IsNullOrEmpty(entrySoyadi.Text))
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Sorgulama yapabilmek için en az 1 alan doldurunuz!", EIslemSonucSimgesi.Bilgi, false), true);
                return;
            }

            var aramaInfo = new BaroLevhasiAramaInfo
            {
                ADI = entryAdi.Text,
                SOYADI = entrySoyadi.Text,
                sayfaBasinaKayitSayisi = 10000,
                sayfaNo = 1,
                SORGU_TIPI = 1,
                MOBILDEN_GELEN_SORGU = true,
                KULLANICI_GIRIS_YAPTI_MI = BeniHatirlaAyarlari.kullaniciGirisYaptiMi
            };

            try
            {
                // The number field only accepts digits, so the conversion can fail only on
                // overflow. For example, "99999999999" exceeds Int32 and throws an
                // OverflowException, which the catch shows as an error popup.
                if (!string.IsNullOrEmpty(entryBaro.Text))
                {
                    aramaInfo.BARO_SICIL_NO = Convert.ToInt32(entryBaro.Text);
                }

                await App.LoadingPopupGosterAsync();
                var result = await BaroLevhasiManager.BaroLevhasiGetir(aramaInfo);
                foreach (var item in result)
                {
                    // A visitor who is not logged in gets the bar's privacy preferences applied. A
                    // preference with option 2 replaces the field picked by its type (1 to 6) with
                    // a login prompt. Any other option only prefixes the mobile (type 1) or work
                    // phone (type 4) with "0".
                    if (App.aktifKullaniciBilgisi == null)
                    {
                        foreach (var baroTercih in App.BaroGizlilikTercihleri)
                        {
                            if (baroTercih.BARO_TERCIH_SECENEK_ID == 2)
                            {
                                if (baroTercih.BARO_TERCIH_TURU_ID == 1)
                                    item.CEP_TELEFONU = "Cep telefonu bilgisi için üye girişi yapınız.";
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 2)
                                    item.RESIM = "Resim bilgisi için üye girişi yapınız.";
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 3)
                                    item.AVUKAT_SICIL_NO = "Avukat Sicil Numarası için üye girişi yapınız.";
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 4)
                                    item.IS_TELEFONU = "İş telefonu bilgisi için üye girişi yapınız.";
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 5)
                                    item.E_POSTA = "E posta bilgisi için üye girişi yapınız.";
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 6)
                                    item.ADRES = "Adres bilgisi için üye girişi yapınız.";
                            }
                            else
                            {
                                if (baroTercih.BARO_TERCIH_TURU_ID == 1)
                                {
                                    // An empty or null number becomes string.Empty rather than a
                                    // lone "0".
                                    item.CEP_TELEFONU = !string.IsNullOrEmpty(item.CEP_TELEFONU) ? "0" + item.CEP_TELEFONU : string.Empty;
                                }
                                else if (baroTercih.BARO_TERCIH_TURU_ID == 4)
                                {
                                    item.IS_TELEFONU = !string.IsNullOrEmpty(item.IS_TELEFONU) ? "0" + item.IS_TELEFONU : string.Empty;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A logged-in user sees both phones in full with a leading zero. For
                        // example, "5321234567" becomes "05321234567".
                        item.CEP_TELEFONU = !string.IsNullOrEmpty(item.CEP_TELEFONU) ? "0" + item.CEP_TELEFONU : string.Empty;
                        item.IS_TELEFONU = !string.IsNullOrEmpty(item.IS_TELEFONU) ? "0" + item.IS_TELEFONU : string.Empty;
                    }
                    item.GRID1_BOY = grid1_boy;
                }

                await App.LoadingPopupGizleAsync();
                if (result != null)
                {
                    stajyerList.IsVisible = true;
                }

                // The list is bound to the rewritten items, so the placeholder texts and
                // zero-prefixed numbers are what the template shows.
                stajyerList.ItemsSource = result;
            }
            catch (Exception ex)
            {
                // The loading popup is hidden before the error popup is pushed, so the two never
                // stack.
                await App.LoadingPopupGizleAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }

        private void StajyerList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
        }

        private void StajyerList_OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
        }

        private void StajyerList_OnRefreshing(object sender, EventArgs e)
        {
        }

        async void Image_Tapped(object sender, System.EventArgs e)
        {
            // The row record is read from the tapped image's Source, which gets the image's
            // binding context, so the cast below expects a BaroLevhasiInfo row.
            var secilenKayit = ((sender as Image)?.Source).BindingContext;
            BaroLevhasiInfo info = new BaroLevhasiInfo();
            info = (BaroLevhasiInfo)secilenKayit;
            ImageSource kaynak;

            BaroLevhasiAramaInfo avukatInfo = new BaroLevhasiAramaInfo();
            avukatInfo.TC_KIMLIK_NO = info.TC_KIMLIK_NO;
            avukatInfo.SORGU_TIPI = info.TIP;
            try
            {
                string resim = await BaroLevhasiManager.AvukatResimGetir(avukatInfo);
                // A reply starting with "/" is treated as base64 data that follows the first
                // comma. For example, "/x,QUJD" decodes "QUJD". With no comma, IndexOf returns -1
                // and the whole string is decoded. Any other reply falls back to the bundled
                // icon.png.
                if (resim.StartsWith("/"))
                {
                    string resimX = resim;
                    int index = resimX.IndexOf(",");
                    string liste = resimX.Substring(index + 1);
                    // The factory opens a new MemoryStream each time the image source asks for it,
                    // so the bytes can be read again when the image reloads.
                    kaynak = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(liste)));
                    info.RESIMIMGS = kaynak;
                }
                else
                {
                    kaynak = ImageSource.FromFile("icon.png");
                    info.RESIMIMGS = kaynak;
                }
                // Fills the overlay's image and name, then shows it. ResimKapat hides it again.
                resim1.Source = info.RESIMIMGS;
                adSoyad.Text = info.AD_SOYAD;
                AvukatResim.IsVisible = true;
            }
            catch (Exception ex)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }

        async void Telefon_Tapped(object sender, System.EventArgs e)
        {
            // Dialing is tied to the remembered login flag, not to the active user object used by
            // the search handler.
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                var secilenKayit = ((sender as Image)?.Source).BindingContext;
                BaroLevhasiInfo info = new BaroLevhasiInfo();
                info = (BaroLevhasiInfo)secilenKayit;
                string telefon;
                string liste1 = "";
                if (!string.IsNullOrEmpty(info.CEP_TELEFONU))
                {
                    telefon = info.CEP_TELEFONU;
                    // Brackets and dashes are removed, the result is trimmed, and a "0" is added
                    // when fewer than 11 characters remain. For example, "(532)1234567" becomes
                    // "5321234567" and then "05321234567". Inner spaces stay, so "(532) 123-4567"
                    // becomes "532 1234567".
                    if (telefon.Contains("("))
                    {
                        telefon = telefon.Replace("(", string.Empty);
                    }
                    if (telefon.Contains(")"))
                    {
                        telefon = telefon.Replace(")", string.Empty);
                    }
                    if (telefon.Contains("-"))
                    {
                        telefon = telefon.Replace("-", string.Empty);
                    }
                    liste1 = telefon.Trim();
                    if (liste1.Length < 11)
                    {
                        liste1 = "0" + liste1;
                    }
                    if (!string.IsNullOrEmpty(telefon))
                    {
                        var phoneModel = Plugin.Messaging.CrossMessaging.Current.PhoneDialer;
                        // The call is made only when the platform dialer reports it can place
                        // calls. Otherwise nothing happens and no message is shown.
                        if (phoneModel.CanMakePhoneCall && !string.IsNullOrEmpty(liste1))
                        {
                            phoneModel.MakePhoneCall(liste1);
                        }
                    }
                }
                else
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Kayıtlı cep telefon numarası bulunmamaktadır.", EIslemSonucSimgesi.Uyari, false), true);
                }
            }
            else
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Arama Yapmak için kullanıcı girişi yapmalısınız.", EIslemSonucSimgesi.Uyari, false), true);
            }
        }

        async void Mail_Tapped(object sender, EventArgs e)
        {
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                var secilenKayit = ((sender as Image)?.Source).BindingContext;
                BaroLevhasiInfo info = new BaroLevhasiInfo();
                info = (BaroLevhasiInfo)secilenKayit;
                string cepTelefonu = info.CEP_TELEFONU;
                bool telefon = true;

                // With no mobile number, the message page gets a notice text in place of the
                // number and the false flag, so it can tell the two cases apart.
                if (string.IsNullOrEmpty(cepTelefonu))
                {
                    cepTelefonu = "Kayıtlı Cep Tel. Numarası bulunmamaktadır.";
                    telefon = false;
                }
                await Navigation.PushAsync(new MesajGonderSayfasi(cepTelefonu, telefon));
            }
            else
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Sms Göndermek için kullanıcı girişi yapmalısınız.", EIslemSonucSimgesi.Uyari, false), true);
            }

        }

        void ResimKapat(object sender, EventArgs e)
        {
            AvukatResim.IsVisible = false;
        }

        private void EntrySoyadi_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!sadeceKarakterRegex.IsMatch(entrySoyadi?.Text))
            {
                // Rejected input is undone by restoring the previous text. A null old value
                // becomes empty. The reset fires this handler again, but that text matches and is
                // kept.
                entrySoyadi.Text = e.OldTextValue ?? string.Empty;
            }
        }

        private void EntryAdi_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!sadeceKarakterRegex.IsMatch(entryAdi?.Text))
            {
                entryAdi.Text = e.OldTextValue ?? string.Empty;
            }
        }

        private void EntryBaro_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only ASCII digits 0 to 9 are allowed, which keeps the later Convert.ToInt32 call
            // from getting letters.
            if (!sadeceSayiRegex.IsMatch(entryBaro?.Text))
            {
                entryBaro.Text = e.OldTextValue ?? string.Empty;
            }
        }

        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            RALLAVIO.Elements.LoginPageEntry entry = sender as RALLAVIO.Elements.LoginPageEntry;
            // Only an entry whose return parameter is "ileri" moves focus on, to the entry named
            // in its rallavioCommand.
            if (entry?.ReturnCommandParameter?.ToString() == "ileri") Siradaki(entry?.rallavioCommand?.ToString());
        }

        void Siradaki(string param)
        {
            // The names match the XAML field names. Any other value, including null, leaves focus
            // unchanged.
            switch (param)
            {
                case "entrySoyadi":
                    entrySoyadi.Focus();
                    break;
                case "entryBaro":
                    entryBaro.Focus();
                    break;
                default:
                    break;
            }
        }
    }
}
