/*
 * Builds the app's side menu, shows it in a list view, keeps exactly one entry highlighted and
 * turns taps into page navigation. The constructor fills the static MenuItems collection, adds a
 * logout entry when stored credentials and the login flag allow it, and highlights the home entry.
 * The selection handler either logs out or calls MenuAktiflikDurumuKontrol to move the highlight,
 * then asks the root page to navigate by menu id. MenuItems and AktifSonMenuId are static, so the
 * constructor must run before MenuAktiflikDurumuKontrol is called from anywhere.
 */
using BaroApp.Entities;
using BaroApp.Help;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroMenuSayfasiMaster : ContentPage
    {
        /// <summary>
        /// Shared by every instance and the static highlight method; each constructor run replaces
        /// it with a new collection.
        /// </summary>
        public static ObservableCollection<BaroMenuSayfasiMenuItem> MenuItems;

        /// <summary>
        /// Null when the main page is not a BaroMenuSayfasi, and the NavigateFromMenu calls below
        /// would then throw.
        /// </summary>
        public static BaroMenuSayfasi RootPage => Application.Current.MainPage as BaroMenuSayfasi;

        /// <summary>
        /// MENU_ID of the highlighted entry; it must always match an item in MenuItems, or the
        /// First lookups throw.
        /// </summary>
        public static int AktifSonMenuId;

        public BaroMenuSayfasiMaster()
        {
            InitializeComponent();

            MenuItems = new ObservableCollection<BaroMenuSayfasiMenuItem>(new[]
            {
                new BaroMenuSayfasiMenuItem { MENU_ID = 1, MENU_ADI = "Anasayfa", SAYFA_YOLU = typeof(Anasayfa.AnasayfaPage), IKON= "anasayfa_icon" },
                new BaroMenuSayfasiMenuItem { MENU_ID = 100, MENU_ADI = "Baro", SAYFA_YOLU = typeof(BaroSayfasi), IKON= "baro_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 125, MENU_ADI = "Komisyonlar",  SAYFA_YOLU = typeof(KomisyonlarSayfasi), IKON= "komisyon_icon" },
                new BaroMenuSayfasiMenuItem { MENU_ID = 150, MENU_ADI = "Baro Levhası", SAYFA_YOLU = typeof(BaroLevhasiSorgula), IKON= "baro_levhasi_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 200, MENU_ADI = "Adliye Yerleşim Planı", SAYFA_YOLU = typeof(MahkemelerSayfasi), IKON= "Adliye_Yerlesim_plani_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 300, MENU_ADI = "Haberler", SAYFA_YOLU = typeof(HaberlerSayfasi), IKON= "haberler_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 350, MENU_ADI = "Duyurular", SAYFA_YOLU = typeof(Duyurular.DuyurularPage), IKON= "duyurular_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 400, MENU_ADI = "Etkinlikler", SAYFA_YOLU = typeof(Etkinlik.EtkinliklerSayfasi), IKON= "etkinlikler_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 450, MENU_ADI = "Hesaplama Araçları", SAYFA_YOLU = typeof(Hesaplama.HesaplamaAraclari), IKON= "hesaplama_araclari_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 500, MENU_ADI = "Anlaşmalı Kurumlar",  SAYFA_YOLU = typeof(AnlasmaliKurumlarSayfasi), IKON= "anlasmali_kurumlar_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 550, MENU_ADI = "Mevzuat", SAYFA_YOLU = typeof(Mevzuat.MevzuatSayfasi), IKON= "mevzuat_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 750, MENU_ADI = "Yayınlar", SAYFA_YOLU = typeof(Yayinlar.YayinlarSayfasi), IKON= "yayinlar_icon"  },
                new BaroMenuSayfasiMenuItem { MENU_ID = 800, MENU_ADI = "Ayarlar", SAYFA_YOLU = typeof(AyarlarSayfasi), IKON= "ayarlar_icon" },
                new BaroMenuSayfasiMenuItem { MENU_ID = 850, MENU_ADI = "Yardım", SAYFA_YOLU = typeof(Yardim.YardimSayfasi), IKON= "yardim_icon"  },
            });

            // Result blocks the calling thread until secure storage answers.
            string kullaniciAdi = SecureStorage.GetAsync("KullaniciAdi").Result;
            string sifre = SecureStorage.GetAsync("Sifre").Result;

            // The logout entry (id 1000) appears only when the login flag is set and both stored
            // values are non-empty.
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi && !string.IsNullOrEmpty(kullaniciAdi) && !string.IsNullOrEmpty(sifre))
            {
                MenuItems.Add(new BaroMenuSayfasiMenuItem { MENU_ID = 1000, MENU_ADI = "Çıkış", IKON= "cikis_icon" });
            }

            menuItemsListView.ItemsSource = MenuItems;

            // Starts on home (id 1) so the stored id and the highlighted item agree.
            AktifSonMenuId = 1;
            MenuItems.First(x => x.MENU_ID == 1).IsAktif = true;

            // Replaces the name label with the sent full name; the subscription is keyed to this
            // page instance.
            Xamarin.Forms.MessagingCenter.Subscribe<string>(this, "MenuAktifKullaniciAdiDegistir", (aktifKullaniciAdSoyad) =>
            {
                stackLayoutKulllaniciAdSoyad.Children.Clear();
                stackLayoutKulllaniciAdSoyad.Children.Add(new Label { Text = aktifKullaniciAdSoyad, HorizontalOptions = LayoutOptions.Center, TextColor = Color.FromHex("#565656") });
            });
        }

        async void MenuItemsListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as BaroMenuSayfasiMenuItem;

            if (item == null)
                return;

            // Clearing the selection lets the same entry be tapped again; the resulting event with
            // a null item hits the return above.
            menuItemsListView.SelectedItem = null;

            // 1000 is the logout entry: clear login state, drop the entry, highlight home and go
            // to page 1.
            if (item.MENU_ID == 1000)
            {
                BeniHatirlaAyarlari.kullaniciGirisYaptiMi = false;
                App.aktifKullaniciBilgisi = null;
                MenuItems.Remove(MenuItems.First(x => x.MENU_ID == 1000));
                stackLayoutKulllaniciAdSoyad.Children.Clear();
                BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.Anasayfa);
                await BaroMenuSayfasiMaster.RootPage.NavigateFromMenu(1);
                // anasayfaya geçmek için bunu yaptık
                return;
            }
            // The id is cast to EMenu below, so each MENU_ID is taken as an EMenu value.
            int id = (int)((BaroMenuSayfasiMenuItem)e.SelectedItem).MENU_ID;

            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol((Enums.EMenu)id);
            AktifSonMenuId = item.MENU_ID;
            await BaroMenuSayfasiMaster.RootPage.NavigateFromMenu(id);
        }

        /// <summary>
        /// For example, with 300 active, choosing 350 unhighlights 300, highlights 350 and stores
        /// 350. Choosing the active id does nothing, and an id absent from MenuItems makes First
        /// throw.
        /// </summary>
        public static void MenuAktiflikDurumuKontrol(Enums.EMenu aktifMenu)
        {
            if ((int)aktifMenu == AktifSonMenuId)
                return;

            MenuItems.First(x => x.MENU_ID == AktifSonMenuId).IsAktif = false;
            MenuItems.First(x => x.MENU_ID == (int)aktifMenu).IsAktif = true;

            AktifSonMenuId = (int)aktifMenu;
        }
    }
}
