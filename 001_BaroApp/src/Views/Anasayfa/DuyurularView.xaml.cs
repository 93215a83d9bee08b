/*
 * Loads and shows two lists on a home-screen view: announcements go into a list view and news
 * items go into a swipeable card carousel, with both sized from the screen dimensions. The
 * constructor starts both loads without awaiting them, so they run side by side and each shows and
 * hides the shared loading popup. Each loader fetches items through
 * BilgilendirmeManager.DuyurularGetir, fills display-only fields such as summaries and image
 * sources, and then binds the list. Taps open a detail page built from
 * BilgilendirmeManager.BilgilendirmeDetayi, and the arrow and swipe handlers keep the carousel
 * position in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Duyurular;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using PanCardView.EventArgs;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Anasayfa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuyurularView : ContentView
    {
        int i = 0;
        /// <summary>
        /// Holds the loaded news items so Sonraki_Tapped can bound the index. It starts empty, so
        /// the next arrow does nothing until the news load has finished.
        /// </summary>
        private List<BilgilendirmeInfo> bilgilendirmeInfo;
        public DuyurularView()
        {
            bilgilendirmeInfo = new List<BilgilendirmeInfo>();
            InitializeComponent();
            // Sizes come from screen fractions; for example, EkranBoy 800 gives a list height of
            // 720 and a row height of Convert.ToInt32(144) + 10 = 154.
            lstvwDuyurular.HeightRequest = App.ekranAyarlari.EkranBoy * 0.9;
            lstvwDuyurular.RowHeight = Convert.ToInt32(App.ekranAyarlari.EkranBoy * 0.18) + 10;
            // Neither loader is awaited, because async void methods cannot be awaited, so the
            // constructor goes on to set layout sizes while the requests run.
            DuyurularGetir();
            gridLength.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            gridLength.HeightRequest = gridLength.WidthRequest * 0.6;
            carouselImageList.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            haberResmi.WidthRequest = App.ekranAyarlari.EkranEn - 40;           

            // Both image areas use a 0.56 height-to-width ratio; for example, EkranEn 400 gives a
            // width of 360 and a height of 201.6.
            carouselImageList.HeightRequest = carouselImageList.WidthRequest * 0.56;
            haberResmi.HeightRequest = carouselImageList.WidthRequest * 0.56;
            HaberBasliklariGetir();
        }

        /// <summary>
        /// Asks for the announcement type and fills each item's month name, text summary, title
        /// summary and avatar image before binding. An empty result shows a warning popup instead
        /// of binding.
        /// </summary>
        private async void DuyurularGetir()
        {
            try
            {

                BilgilendirmeAramaInfo bilgilendirmeAramaInfo = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = (int)EBilgilendirmeTuru.Duyuru,
                    BARO_ID = 42
                };

                // The loading popup is hidden only after the request succeeds; the catch block
                // hides it on failure so it is never left open.
                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(bilgilendirmeAramaInfo);
                await App.LoadingPopupGizleAsync();


                if (result.Count() > 0)
                {
                    foreach (var item in result)
                    {
                        // KAYIT_TARIHI.Month is always 1 to 12, so the final else branch handles
                        // only month 12.
                        int month = item.KAYIT_TARIHI.Month;
                        if (month == 1)
                            item.AY = "Ocak";
                        else if (month == 2)
                            item.AY = "Subat";
                        else if (month == 3)
                            item.AY = "Mart";
                        else if (month == 4)
                            item.AY = "Nisan";
                        else if (month == 5)
                            item.AY = "Mayıs";
                        else if (month == 6)
                            item.AY = "Haziran";
                        else if (month == 7)
                            item.AY = "Temmuz";
                        else if (month == 8)
                            item.AY = "Ağustos";
                        else if (month == 9)
                            item.AY = "Eylül";
                        else if (month == 10)
                            item.AY = "Ekim";
                        else if (month == 11)
                            item.AY = "Kasım";
                        else
                            item.AY = "Aralık";

                        var metin = item.METIN;
                        if (string.IsNullOrEmpty(metin))
                            item.METINOZETI = $"İçeriği Görüntülemek için Tıklayınız.";
                        else
                        {
                            // Tags are stripped first, and the remaining text then goes through
                            // HtmlConverter to produce the plain summary.
                            metin = HtmlRemoval.StripTagsCharArray(metin);
                            string temizleMetini = HtmlConverter.ConvertHtml(metin);
                            item.METINOZETI = temizleMetini;
                            // Texts over 100 characters are cut to 80 plus "..." (a 120-character
                            // text becomes 83 characters), while a 90-character text is kept
                            // whole.
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // A title over 40 characters becomes its first 35 plus "...". Null or
                        // empty titles get the placeholder text in the else branch.
                        if (item.BASLIK != null && item.BASLIK.Length > 40)
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir duyuru bulunamamıştır.";
                        }
                        else
                        {
                           
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK)
                              ? item.BASLIK
                              : "Herhangi bir duyuru bulunamamıştır.";
                        }

                        if(item.AvatarBase64 != null)
                        {
                            // Everything up to the first comma is dropped, such as a
                            // "data:...;base64," prefix. If there is no comma, IndexOf returns -1
                            // and Substring(0) keeps the whole string.
                            int ilk = item.AvatarBase64.IndexOf(",");
                            var BASE64_STRING = item.AvatarBase64.Substring(ilk + 1);
                            // The factory creates a new stream each time the image source reads
                            // it, decoding the base64 text again on every read.
                            var imageSource=ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(BASE64_STRING)));
                            item.AvatarBase64Img = imageSource;
                        }
                        else
                        {
                            // The string converts implicitly to a file ImageSource, so items
                            // without an avatar show the bundled icon.
                            item.AvatarBase64Img = "icon.png";
                        }

                    }
                    lstvwDuyurular.ItemsSource = result;
                }
                else
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Duyuru Bulunamadı", EIslemSonucSimgesi.Uyari));

            }
            catch (Exception exc)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(exc.Message, EIslemSonucSimgesi.Basarisiz));
            }
        }

        /// <summary>
        /// Receives the tapped row, fetches its full record by BILGILENDIRME_ID and opens it
        /// modally.
        /// </summary>
        private async void lstvwDuyurular_ItemSelected(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item;

            if (item == null)
                return;

            try
            {
                // The detail request runs before the loading popup is shown, so no popup appears
                // while it is pending.
                var DUYURU_DETAY = await BilgilendirmeManager.BilgilendirmeDetayi(((BilgilendirmeInfo)item).BILGILENDIRME_ID);
                DuyuruDetaySayfasi detaySayfasi = new DuyuruDetaySayfasi(DUYURU_DETAY);

                await App.LoadingPopupGosterAsync();
                await Navigation.PushModalAsync(new DuyuruDetaySayfasi(DUYURU_DETAY));
                await App.LoadingPopupGizleAsync();


                // Clearing the selection removes the row highlight once the modal page has been
                // pushed.
                lstvwDuyurular.SelectedItem = null;
            }
            catch (Exception exc)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(exc.Message, EIslemSonucSimgesi.Basarisiz));
            }
            

        }
        /// <summary>
        /// Loads news items into the carousel, mirroring DuyurularGetir but with image sizes and
        /// URLs instead of month names and avatars.
        /// </summary>
        private async void HaberBasliklariGetir()
        {
            try
            {

                BilgilendirmeAramaInfo bilgilendirmeAramaInfo = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = (int)EBilgilendirmeTuru.Haber,
                    BARO_ID = 42
                };

                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(bilgilendirmeAramaInfo);
                // A copy is stored for the arrow handlers' bounds check. The carousel itself binds
                // to result.
                bilgilendirmeInfo = result.ToList();
                await App.LoadingPopupGizleAsync();
                if (result.Count() > 0)
                {
                    foreach (var item in result)
                    {
                        // Card images are 22 less than the screen width, at half that height; for
                        // example, EkranEn 400 gives 378 by 189.
                        item.Image_En = App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;
                        var metin = item.METIN;
                        if (string.IsNullOrEmpty(metin))
                            item.METINOZETI = $"İçeriği Görüntülemek için Tıklayınız.";
                        else
                        {
                            metin = HtmlRemoval.StripTagsCharArray(metin);
                            string temizleMetini = HtmlConverter.ConvertHtml(metin);
                            item.METINOZETI = temizleMetini;
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // News titles allow more length: anything over 150 characters becomes its
                        // first 100 plus "...".
                        if (item.BASLIK != null && item.BASLIK.Length > 150)
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 100) + "..." : "Herhangi bir haber bulunamamıştır.";
                        }
                        else
                        {
                           
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK)
                              ? item.BASLIK
                              : "Herhangi bir haber bulunamamıştır.";
                        }

                        // An empty image path falls back to a fixed image on App.MainUrl.
                        // Otherwise the stored path is treated as relative and prefixed with
                        // App.MainUrl.
                        if (String.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }
                    carouselImageList.ItemsSource = result;
                }
                else
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Haber Bulunamadı", EIslemSonucSimgesi.Uyari));

            }
            catch (Exception exc)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(exc.Message, EIslemSonucSimgesi.Basarisiz));
            }
        }

        /// <summary>
        /// i tracks the carousel position through these arrow handlers, and a swipe sets it to the
        /// card swiped to.
        /// </summary>
        private void Onceki_Tapped(object sender, EventArgs e)
        {
            // Stops at the first card so the index never goes below 0.
            if (i == 0 )
                return;

            i--;
            carouselImageList.SelectedIndex = i;
        }

        private void Sonraki_Tapped(object sender, EventArgs e)
        {
            // Stops at the last card; with 3 items and i = 2, the check 3 <= 3 returns without
            // moving.
            if (bilgilendirmeInfo.Count <= i + 1)
                return;
           
            i++;
            carouselImageList.SelectedIndex = i;
        }

        private void CarouselImageList_ItemSwiped(PanCardView.CardsView view, ItemSwipedEventArgs args)
        {
            // Takes the index from the view itself so that later arrow taps continue from the
            // swiped-to card.
            i = view.SelectedIndex;
        }

        /// <summary>
        /// Opens the tapped news item on the navigation stack, not modally as announcements are
        /// opened.
        /// </summary>
        private async void HaberDetayinaGit_Tapped(object sender, EventArgs e)
        {
            // The item id comes from the tap gesture's parameter and is converted to int before
            // the try block.
            int BILGILENDIRME_ID = Convert.ToInt32(((TappedEventArgs)e).Parameter);
            try
            {
                await App.LoadingPopupGosterAsync();
                BilgilendirmeInfo HABER_DETAY =await BilgilendirmeManager.BilgilendirmeDetayi(BILGILENDIRME_ID);
                await App.LoadingPopupGizleAsync();
                await Navigation.PushAsync(new HaberDetaySayfasi(HABER_DETAY));
            }
            catch (Exception exc)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(exc.Message, EIslemSonucSimgesi.Basarisiz));
            }
        }
    }
}
