/*
 * Loads news items from the service into a list and an image carousel, and opens a detail page
 * when an item is tapped. The constructor sizes the controls from the screen and starts loading.
 * Loading first resolves the service URL if App.Url is empty, then builds each item's text and
 * title summaries and image path, and binds one result to both views. Field i holds the carousel
 * position and is moved by the arrow and swipe handlers. The detail handlers fetch an item by id
 * and push the detail page, hiding the loading popup and showing an error popup if an exception
 * occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Anasayfa
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HaberlerView : ContentView
    {
        /// <summary>
        /// Index of the carousel card, kept within 0 and bilgilendirmeInfo.Count - 1 by the arrow
        /// handlers.
        /// </summary>
        int i = 0;
        // make the list new every time you open this View
        List<BilgilendirmeInfo> bilgilendirmeInfo = new List<BilgilendirmeInfo> { };

        public HaberlerView()
        {
            InitializeComponent();

            // big image
            lstvwHaberler.HeightRequest = App.ekranAyarlari.EkranBoy * 0.8;

            // For a screen width of 400 this gives 360 wide and 216 high.
            gridLength.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            gridLength.HeightRequest = gridLength.WidthRequest * 0.6;

            carouselImageList.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            haberResmi.WidthRequest = App.ekranAyarlari.EkranEn - 40;

            // Both use 0.56 of the carousel width, so 360 wide gives about 201.6 high.
            carouselImageList.HeightRequest = carouselImageList.WidthRequest * 0.56;
            haberResmi.HeightRequest = carouselImageList.WidthRequest * 0.56;

            // HaberlerGetir is async void, so the constructor returns before the data arrives and
            // its errors are handled inside it.
            HaberlerGetir();
        }

        private async System.Threading.Tasks.Task GetUrlGetir()
        {
            var urlsult = await UrlGetirManager.GetUrlGetir(App.uygulamaID);
            // Only on success are App.Url and App.MainUrl set; otherwise App.Url stays empty and
            // later calls run without it.
            if (urlsult.BasariDurumu)
            {
                App.Url = urlsult.Data.ToString().Replace("\n", string.Empty);
                // MainUrl drops the "/api/" part so it can prefix image paths below.
                App.MainUrl = App.Url.Replace("/api/", string.Empty);
                await BaroTercihleriManager.BaroTercihleriGetir();
            }
        }
        private async void HaberlerGetir()
        {

          try
            {
                await App.LoadingPopupGosterAsync();
                if (string.IsNullOrEmpty(App.Url))
                {
                    await GetUrlGetir();
                }

                // Items are filtered by fixed type and bar ids.
                var Result = await BilgilendirmeManager.DuyurularGetir(new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = 1,
                    BARO_ID = 42
                });
                // The arrow buttons bound their index by this copy's count.
                bilgilendirmeInfo = Result.ToList();

                // The loading popup is hidden before the per-item processing and binding.
                await App.LoadingPopupGizleAsync();

                if (Result.Count() > 0)
                {
                    foreach (var item in Result)
                    {
                        //// listView large image
                        item.Image_En = App.ekranAyarlari.EkranEn - 20;
                        // Half the width gives a 2:1 image, e.g. 380 by 190.
                        item.Image_Boy = item.Image_En / 2;

                        string hmtlDocumentDeneme = item.METIN;

                        // Items with no text get a prompt to tap instead of a summary.
                        if (string.IsNullOrEmpty(hmtlDocumentDeneme))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            // Tags are stripped, then the rest is converted to plain text.
                            hmtlDocumentDeneme = HtmlRemoval.StripTagsCharArray(hmtlDocumentDeneme);

                            string html2txt = HtmlConverter.ConvertHtml(hmtlDocumentDeneme);
                            item.METINOZETI = html2txt;

                            // A 120-character summary becomes its first 80 characters plus "...";
                            // a 90-character one is kept whole.
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // baslika getirlen deger bigerse ...
                        // getirilen deger dolu ise substring ile limit 100 def kadar al
                        // bos ise baslik bos gözüksün
                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 150)
                        {
                            // Titles over 150 characters are cut to 100 plus "..."; an empty title
                            // shows the no-news message.
                            item.BASLIKOZETI = (!string.IsNullOrEmpty(item.BASLIK)) ? item.BASLIK.Substring(0, 100) + "..." : "Herhangi bir haber bulunamamıştır.";
                        }
                        else
                        {
                            item.BASLIKOZETI = (!string.IsNullOrEmpty(item.BASLIK)) ? item.BASLIK : "Herhangi bir haber bulunamamıştır.";
                        }

                        // resim path yok ise sabit resim gete
                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            // Items without an image get a fixed image under MainUrl, so MainUrl
                            // must already be set.
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            // Stored paths are relative and get MainUrl prepended.
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }
                 
                    // The same sequence feeds both views, so list rows and carousel cards line up.
                    lstvwHaberler.ItemsSource = Result;
                    carouselImageList.ItemsSource = Result;
                }
                else
                {
                    // An empty result shows a warning popup instead of binding anything.
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Haber Bulunamadı", EIslemSonucSimgesi.Uyari, false));
                }
            }
            catch (Exception ex)
            {
                // The loading popup may still be showing when the exception occurs, so it is
                // hidden before the error popup.
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        private async void lstvwHaberler_ItemSelected(object sender, ItemTappedEventArgs e)
        {
            // Returns when there is no item to open.
            if (e.Item == null)
            {
                return;
            }

            try
            {
                // The cast relies on the list holding BilgilendirmeInfo items, as bound in
                // HaberlerGetir.
                var gonder = (BilgilendirmeInfo)e.Item;

                await App.LoadingPopupGosterAsync();

                var HABER_DETAY = await BilgilendirmeManager.BilgilendirmeDetayi(gonder.BILGILENDIRME_ID);
                await App.LoadingPopupGizleAsync();
                await Navigation.PushAsync(new HaberDetaySayfasi(HABER_DETAY));

                // Clears the row highlight once the detail page is pushed.
                lstvwHaberler.SelectedItem = null;
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        void Onceki_Tapped(object sender, EventArgs e)
        {
            // Does nothing on the first card.
            if (i == 0)
                return;

            i--;

            carouselImageList.SelectedIndex = i;
        }

        void Sonraki_Tapped(object sender, EventArgs e)
        {
            // With 3 items and i = 2, 3 <= 3 holds, so it stays on the last card.
            if (bilgilendirmeInfo.Count <= (i + 1))
                return;

            i++;

            carouselImageList.SelectedIndex = i;
        }

        void CarouselImageList_ItemSwiped(PanCardView.CardsView view, PanCardView.EventArgs.ItemSwipedEventArgs args)
        {
            // A swipe moves the arrows' index to the card swiped to.
            i = view.SelectedIndex;
        }

        private async void HaberDetayinaGit_Tapped(object sender, EventArgs e)
        {
            // The tap's parameter carries the item id; this conversion runs outside the try, so an
            // exception here is not turned into an error popup.
            int BILGILENDIRME_ID = Convert.ToInt32(((TappedEventArgs)e).Parameter);

            try
            {
                await App.LoadingPopupGosterAsync();

                var HABER_DETAY = await BilgilendirmeManager.BilgilendirmeDetayi(BILGILENDIRME_ID);

                await App.LoadingPopupGizleAsync();

                // Same loading, navigation and error flow as the list tap handler.
                await Navigation.PushAsync(new HaberDetaySayfasi(HABER_DETAY));
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }
    }
}
