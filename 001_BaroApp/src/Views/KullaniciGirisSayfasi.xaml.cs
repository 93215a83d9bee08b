/*
 * Handles sign-in for the app. When remember-me is on, it restores the saved credentials into the
 * form. On submit it checks that both fields are filled and calls KullaniciManager.KullaniciGiris
 * behind a loading popup. For an accepted account it saves the credentials to SecureStorage, sets
 * App.aktifKullaniciBilgisi, appends an exit item to the menu and replaces the main page with
 * BaroMenuSayfasi. Every rejection is shown as an IslemSonucPopup warning. The remember-me
 * checkbox is built in code and can be swapped in OnAppearing, so the login handler reads
 * whichever instance the field currently holds.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KullaniciGirisSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        /// <summary>
        /// Nothing in this class assigns it, so the restore block in OnAppearing runs on every
        /// appearance.
        /// </summary>
        private string kullaniciAdi = string.Empty;
        /// <summary>
        /// Each assignment is paired with adding that instance to stckBeniHatirla, so the field and
        /// the visible checkbox stay the same object.
        /// </summary>
        public Elements.RallavioCheckBox rallavioCheckBox; 
        #region SAYFA ÖZEL METODLAR
        /// <summary>
        /// The checkbox starts unchecked here, and OnAppearing replaces it only when remember-me
        /// was saved as active.
        /// </summary>
        public KullaniciGirisSayfasi() : base("#3246ad")
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            rallavioCheckBox = new Elements.RallavioCheckBox(false, 1);
            stckBeniHatirla.Children.Add(rallavioCheckBox);
            // The scroll view is given the full screen height from App.ekranAyarlari so the form
            // fills the page.
            scrollViewKullaniciGiris.HeightRequest = App.ekranAyarlari.EkranBoy;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Marks the home entry as the active menu item while this page is shown.
            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.Anasayfa);
            if(kullaniciAdi == string.Empty)
            {
                await App.LoadingPopupGosterAsync();
                // A checked checkbox is needed here because the constructor's instance was created
                // unchecked.
                if(Help.BeniHatirlaAyarlari.BeniHatirlaAktifMi)
                {
                    rallavioCheckBox = new Elements.RallavioCheckBox(true, 1);
                    // Clearing first keeps exactly one checkbox in the stack after the swap.
                    stckBeniHatirla.Children.Clear();
                    stckBeniHatirla.Children.Add(rallavioCheckBox);

                    // If no value is stored under a key, the entry stays empty and the empty-field
                    // check on submit catches it.
                    entryTcKimlikNo.Text = await SecureStorage.GetAsync("KullaniciAdi");
                    entrySifre.Text = await SecureStorage.GetAsync("Sifre");
                }
                await App.LoadingPopupGizleAsync();
            }
        }
        async void ParolamiUnuttum_Cliked(object sender, System.EventArgs e)
        {
            // The false argument pushes the page without animation.
            await Navigation.PushAsync(new SifremiUnuttum(), false);
        }

        async void KullaniciGiris_Clicked(object sender, System.EventArgs e)
        {
            string kullaniciTcKimlikNo, sifre;

            kullaniciTcKimlikNo = entryTcKimlikNo.Text;
            sifre = entrySifre.Text;
            // IsNullOrEmpty lets whitespace-only input through to the server call.
            if (string.IsNullOrEmpty(kullaniciTcKimlikNo) || string.IsNullOrEmpty(sifre))
            {
                await PopupNavigation.Instance.PushAsync(
                    new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(
                        "Lütfen gerekli alanları doldurunuz.",
                        Enums.EIslemSonucSimgesi.Uyari,
                        false
                    ),
                    true
                );
            }
            else
            {
                // The token is sent empty on this request.
                Entities.KullaniciParametreInfo kullaniciParametreInfo = new Entities.KullaniciParametreInfo()
                {
                    kullaniciAdi = kullaniciTcKimlikNo,
                    sifre = sifre,
                    token = ""
                };

                await App.LoadingPopupGosterAsync();
                Entities.KullaniciInfo kullaniciBilgisi = await Managers.KullaniciManager.KullaniciGiris(kullaniciParametreInfo);
                await App.LoadingPopupGizleAsync();

                // When basariDurumu is false, the server's own mesaj is shown instead of a fixed
                // text.
                if (kullaniciBilgisi.basariDurumu)
                {
                    // Both conditions must hold: BaroID must match one of the two values and
                    // KullaniciTipiID must equal 4. Either failure shows the same not-registered
                    // message.
                    if (kullaniciBilgisi.BaroID == 42 || kullaniciBilgisi.BaroID == 99)
                    {
                        if (kullaniciBilgisi.KullaniciTipiID == 4)
                        {
                            // The sign-in flag and the active user are set before storage runs, so
                            // they hold even if the writes below fail.
                            Help.BeniHatirlaAyarlari.kullaniciGirisYaptiMi = true;
                            App.aktifKullaniciBilgisi = kullaniciBilgisi;
                            #region BilgileriTelefonaKaydet
                            // All writes and the remember-me flag share one try. A failed write
                            // skips the steps after it, but login still continues.
                            try
                            {
                                await SecureStorage.SetAsync("KullaniciAdi", kullaniciTcKimlikNo);
                                await SecureStorage.SetAsync("Sifre", sifre);
                                // The numeric ID is stored as text, because SecureStorage keeps
                                // only strings.
                                await SecureStorage.SetAsync("KullaniciId", kullaniciBilgisi.KullaniciID.ToString());
                                // The flag is read from the current rallavioCheckBox, which OnAppearing
                                // may have replaced.
                                Help.BeniHatirlaAyarlari.BeniHatirlaAktifMi = rallavioCheckBox.SecimDurumuKontrolEt();
                            }
                            catch (Exception ex) { }
                            #endregion

                            // Adds the exit entry with MENU_ID 1000 to the shared menu list.
                            Menu.BaroMenuSayfasiMaster.MenuItems.Add(
                            new Menu.BaroMenuSayfasiMenuItem
                            {
                                MENU_ID = 1000,
                                MENU_ADI = "Çıkış",
                                IKON = "cikis"
                            });
                            // The main page is replaced only when this page's navigation stack has
                            // entries; otherwise the user stays here.
                            if (Navigation.NavigationStack.Any())
                            {
                                Application.Current.MainPage = new Menu.BaroMenuSayfasi();
                                // Sends the user's first and last name joined by a space, for
                                // subscribers of MenuAktifKullaniciAdiDegistir to show.
                                MessagingCenter.Send(App.aktifKullaniciBilgisi.Adi + " " + App.aktifKullaniciBilgisi.Soyadi, "MenuAktifKullaniciAdiDegistir");
                            }
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(
                                new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(
                                    "Örnek Avukatlar Birliği'ne kayıtlı bir avukat olmadığınız için uygulamaya giriş yapamazsınız.",
                                    Enums.EIslemSonucSimgesi.Uyari,
                                    false
                                ),
                                true
                            );
                        }
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(
                            new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(
                                "Örnek Avukatlar Birliği'ne kayıtlı bir avukat olmadığınız için uygulamaya giriş yapamazsınız.",
                                Enums.EIslemSonucSimgesi.Uyari,
                                false
                            ),
                            true
                        );
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(
                        new Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(
                            kullaniciBilgisi.mesaj,
                            Enums.EIslemSonucSimgesi.Uyari,
                            false
                        ),
                        true
                    );
                }
            }
        }
        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            // The as-cast yields null for any other sender, and the null-conditional checks below
            // then make the handler do nothing.
            RALLAVIO.Elements.LoginPageEntry rallavioEntry = sender as RALLAVIO.Elements.LoginPageEntry;
            // Only entries whose return parameter is "ileri" move focus. rallavioCommand holds the name
            // of the next entry.
            if (rallavioEntry?.ReturnCommandParameter?.ToString() == "ileri")
            {
                Siradaki(rallavioEntry?.rallavioCommand?.ToString());
            }
        }

        /// <summary>
        /// Only "entrySifre" is handled; any other name, or null, leaves focus where it is.
        /// </summary>
        private void Siradaki(string param)
        {
            switch (param)
            {
                case "entrySifre":
                    entrySifre.Focus();
                    break;
            }

        }
        #endregion
    }
}
