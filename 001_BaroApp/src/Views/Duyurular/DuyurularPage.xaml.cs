/*
 * Fetches announcements from BilgilendirmeManager with fixed search values, fills display-only
 * fields on each returned item, and binds them to listViewDuyurular. DuyurularGetir runs when the
 * page is constructed and again on pull-to-refresh. Tapping a row fetches that item's detail by
 * BILGILENDIRME_ID and opens DuyuruDetaySayfasi modally. Each network step is wrapped by the app's
 * loading popup, and any exception ends as an IslemSonucPopup showing its message.
 */
using System;
using System.Threading.Tasks;
using RALLAVIO;
using RALLAVIO.Elements;
using BaroApp.Entities;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using System.Linq;
using BaroApp.Enums;
using HtmlAgilityPack;
using BaroApp.Views.Menu;
using System.IO;

namespace BaroApp.Views.Duyurular
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuyurularPage : RallavioContentPage
    {
        /// <summary>
        /// The hex string is passed to the RallavioContentPage base constructor; what it does there is
        /// not shown in this file.
        /// </summary>
        public DuyurularPage() : base("#3246ad")
        {
            InitializeComponent();

            // Row height is 18% of EkranBoy plus 10; for an EkranBoy of 800 that is 144 + 10 =
            // 154.
            listViewDuyurular.RowHeight = Convert.ToInt32(App.ekranAyarlari.EkranBoy * .18) + 10;

            // A constructor cannot await, so the load continues after construction returns; its
            // errors are caught inside the method itself.
            DuyurularGetir();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so the menu state is re-checked
            // whenever the page returns to view.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.Duyurular);
        }
        #region Events
        private async Task DuyurularGetir()
        {
            try
            {
                BilgilendirmeAramaInfo oDuyurularAramaInfo = new BilgilendirmeAramaInfo()
                {
                    BILGILENDIRME_TURU_ID = 2,
                    BARO_ID = 42
                };
                // Each exit below hides this popup again: the empty-result return, the end of the
                // loop, and the catch block.
                await App.LoadingPopupGosterAsync();
                var Duyurular = await BilgilendirmeManager.DuyurularGetir(oDuyurularAramaInfo);
                // A null result makes Count() throw, which the catch turns into an error popup.
                if (Duyurular.Count() == 0)
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Duyuru bulunamadı.", EIslemSonucSimgesi.Uyari, false), true);
                    await App.LoadingPopupGizleAsync();
                    return;
                }
                // The list is bound before the loop below fills AY, METINOZETI, BASLIKOZETI and
                // the avatar on the same item objects.
                listViewDuyurular.ItemsSource = Duyurular;
                foreach (var item in Duyurular)
                {
                    // Months 1 to 11 each have their own branch, and any other value falls to the
                    // final else.
                    int ay = item.KAYIT_TARIHI.Month;
                    if (ay == 1)
                    {
                        item.AY = "Ocak";
                    }
                    else if (ay == 2)
                    {
                        item.AY = "Subat";
                    }
                    else if (ay == 3)
                    {
                        item.AY = "Mart";
                    }
                    else if (ay == 4)
                    {
                        item.AY = "Nisan";
                    }
                    else if (ay == 5)
                    {
                        item.AY = "Mayıs";
                    }
                    else if (ay == 6)
                    {
                        item.AY = "Haziran";
                    }
                    else if (ay == 7)
                    {
                        item.AY = "Temmuz";
                    }
                    else if (ay == 8)
                    {
                        item.AY = "Ağustos";
                    }
                    else if (ay == 9)
                    {
                        item.AY = "Eylül";
                    }
                    else if (ay == 10)
                    {
                        item.AY = "Ekim";
                    }
                    else if (ay == 11)
                    {
                        item.AY = "Kasım";
                    }
                    else
                    {
                        item.AY = "Aralık";
                    }

                    string htmlString = item.METIN;
                    if (string.IsNullOrEmpty(htmlString))
                    {
                        item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                    }
                    else
                    {
                        // The text goes through two helpers in turn before it is shortened.
                        htmlString = HtmlRemoval.StripTagsCharArray(htmlString);
                        var textonly = HtmlConverter.ConvertHtml(htmlString);
                        item.METINOZETI = textonly;
                        // Text longer than 100 characters is cut to its first 80 plus "...", so a
                        // 120-character text becomes 83 characters, while a text of exactly 100 is
                        // kept whole.
                        if (item.METINOZETI.Length > 100)
                        {
                            item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                        }
                        else
                        {
                            item.METINOZETI = item.METINOZETI;
                        }
                    }

                    // Titles over 40 characters become their first 35 plus "..." (a 50-character
                    // title ends at 38), and a null or empty title is replaced by a fixed message.
                    if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 40)
                    {
                        item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir duyuru bulunamamıştır.";
                    }
                    else
                    {
                        item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir duyuru bulunamamıştır.";
                    }

                    if (item.AvatarBase64 != null)
                    {
                        // Only the text after the first comma is decoded, which drops a prefix
                        // such as "data:image/png;base64,"; with no comma IndexOf gives -1 and
                        // Substring(0) keeps the whole string.
                        int index = item.AvatarBase64.IndexOf(",");
                        string datastring = item.AvatarBase64.Substring(index + 1);
                        // The Base64 is decoded inside the lambda each time the image asks for a
                        // stream, so bad data fails at image load time rather than inside this
                        // try.
                        ImageSource imageSource = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(datastring)));

                        item.AvatarBase64Img = imageSource;
                    }
                    else
                    {
                        // The string is converted implicitly to a file ImageSource, so items with
                        // no avatar show the bundled icon.
                        item.AvatarBase64Img = "icon.png";
                    }
                }

                await App.LoadingPopupGizleAsync();
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }

        private async void ListViewDuyurular_OnRefreshing(object sender, EventArgs e)
        {
            // The refresh spinner is stopped at once; progress is shown by the loading popup
            // inside DuyurularGetir instead.
            listViewDuyurular.IsRefreshing = false;
            await DuyurularGetir();
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var tappedEventArgs = e as TappedEventArgs;

            BilgilendirmeInfo duyurularItem = tappedEventArgs.Parameter as BilgilendirmeInfo;

            // A tap whose parameter is not a BilgilendirmeInfo does nothing.
            if (duyurularItem == null) { return; }
            try
            {
                await App.LoadingPopupGosterAsync();

                var duyurularItemDetay = await BilgilendirmeManager.BilgilendirmeDetayi(duyurularItem.BILGILENDIRME_ID);

                // The modal page is pushed before the loading popup is hidden.
                await Navigation.PushModalAsync(new DuyuruDetaySayfasi(duyurularItemDetay));
                await App.LoadingPopupGizleAsync();
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }
        #endregion
    }
}
