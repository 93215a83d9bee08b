/*
 * Loads the agreed-institution list into a list view through one observable collection shared by
 * the constructor, first appearance and pull-to-refresh. Each load clears the collection, requests
 * one large page, turns avatar strings into images and re-adds the items while the loading popup
 * shows.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnlasmaliKurumlarSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        private ObservableCollection<AnlasmaliKurumlarInfo> anlasmaliKurumlarListesi;

        public AnlasmaliKurumlarSayfasi() : base("#3246ad")
        {
            InitializeComponent();

            anlasmaliKurumlarListesi = new ObservableCollection<AnlasmaliKurumlarInfo>();
            // Items added later to this collection appear in the list without rebinding.
            listViewAnlasmaliKurumlar.BindingContext = anlasmaliKurumlarListesi;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Fetches only while the list is empty, so returning to the page keeps loaded items.
            if (!anlasmaliKurumlarListesi.Any())
            {
                await AnlasmaliKurumlarGetir();
            }
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.IletisimBilgileri);
            
        }


        #region *** ANLAŞMALI KURUMLAR ***

        private async Task AnlasmaliKurumlarGetir()
        {
            await App.LoadingPopupGosterAsync();
            anlasmaliKurumlarListesi.Clear();
            var aramaParametreleri = new AnlasmaliKurumlarAramaInfo()
            {
                SayfaBasinaKayitSayisi = 10000,
                SayfaNo = 1,
            };

            var anlasmaliKurumlar = await AnlasmaliKurumlarManager.AnlasmaliKurumlarGetir(aramaParametreleri);

            foreach (var anlasmaliKurum in anlasmaliKurumlar)
            {
                if (anlasmaliKurum.MobilAvatarBase64 != null)
                {
                    // Drops everything up to the first comma, e.g. "data:image/png;base64,AAAA"
                    // gives "AAAA"; with no comma IndexOf is -1 and the whole string stays.
                    int i = anlasmaliKurum.MobilAvatarBase64.IndexOf(",");
                    string base64String = anlasmaliKurum.MobilAvatarBase64.Substring(i + 1);
                    // The bytes are decoded each time the image source opens its stream.
                    ImageSource resim = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(base64String)));

                    anlasmaliKurum.AvatarBase64Img = resim;
                }

                anlasmaliKurumlarListesi.Add(anlasmaliKurum);

            }

            await App.LoadingPopupGizleAsync();
        }
        #endregion

        private async void ListViewAnlasmaliKurumlar_OnRefreshing(object sender, EventArgs e)
        {
            // The spinner stops at once; the loading popup shows progress instead.
            listViewAnlasmaliKurumlar.IsRefreshing = false;
            await AnlasmaliKurumlarGetir();
        }
    }
}
