/*
 * Shows a home-screen panel with a news carousel on top and an event list below; the constructor
 * argument picks upcoming (1) or completed (2) events. Both kinds of loader call
 * BilgilendirmeManager.DuyurularGetir with a search object that differs only in type id (3 for
 * events, 1 for news). They then prepare each returned item in place: image size from screen
 * width, an HTML-stripped summary, a shortened title and an image URL built on App.MainUrl. Events
 * are filtered by KAYIT_TARIHI against the current time, while news items feed the carousel and
 * are kept in bilgilendirmeInfo so the arrow handlers know how many cards there are. Tapping an
 * event opens its detail page modally, and tapping a news card fetches the full record by id
 * before pushing its page.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using RALLAVIO.Elements;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Anasayfa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EtkinliklerView : ContentView
    {
        /// <summary>
        /// Filled from the news fetch and read only for its Count by Sonraki_Tapped; it stays empty
        /// until that fetch returns, or for good if it throws, so the forward arrow does nothing
        /// meanwhile.
        /// </summary>
        List<BilgilendirmeInfo> bilgilendirmeInfo = new List<BilgilendirmeInfo>();
        /// <summary>
        /// 1 selects upcoming events and 2 completed ones; any other value loads no event list,
        /// though the news carousel still loads.
        /// </summary>
        int secilenDeger;
        public EtkinliklerView(int deger)
        {
            InitializeComponent();
            // The list takes 80% of the screen height, e.g. EkranBoy 800 gives 640.
            lstvwEtkinlikler.HeightRequest = App.ekranAyarlari.EkranBoy * 0.8;
            secilenDeger = deger;
            if (secilenDeger == 1)
            {
                // The loaders are async void and not awaited: each runs until its first await,
                // then the constructor carries on. Sizing and the news fetch therefore start while
                // the event fetch is pending, and each loader's exceptions surface only in its own
                // catch block.
                EtkinliklerYaklasanGetir();
            }

            else if (secilenDeger == 2)
            {
                EtkinliklerTamamlananGetir();
            }

            //Carousel image
            gridLength.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            // The grid is 40 narrower than the screen and 0.6 as tall as it is wide, so EkranEn
            // 400 gives 360 by 216.
            gridLength.HeightRequest = gridLength.WidthRequest * 0.6;

            carouselImageList.WidthRequest = App.ekranAyarlari.EkranEn - 40;
            haberResmi.WidthRequest = App.ekranAyarlari.EkranEn - 40;

            // The carousel and image heights are 0.56 of the carousel width, so at width 360 they
            // are 201.6 tall, a little shorter than the 216 grid.
            carouselImageList.HeightRequest = carouselImageList.WidthRequest * 0.56;
            haberResmi.HeightRequest = carouselImageList.WidthRequest * 0.56;

            HaberBasliklariGetir();
        }

        /// <summary>
        /// Loads event records and lists only those whose KAYIT_TARIHI is earlier than now; it
        /// matches EtkinliklerYaklasanGetir except for the comparison and the fallback title text.
        /// </summary>
        private async void EtkinliklerTamamlananGetir()
        {
            try
            {
                BilgilendirmeAramaInfo arama = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = 3,
                    BARO_ID = 42
                };

                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(arama);
                // If the fetch throws, control jumps to the catch, which hides the loading popup.
                await App.LoadingPopupGizleAsync();
                // This check chooses between filling the list and showing the kayitYok label;
                // every returned item is prepared below, including those the filter later drops.
                if (result.Where(x => x.KAYIT_TARIHI < DateTime.Now).Count() > 0)
                {
                    foreach (var item in result)
                    {
                        // The image is 22 narrower than the screen and half as tall, so EkranEn
                        // 400 gives 378 by 189.
                        item.Image_En = App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;
                        string textContent = item.METIN;
                        if (string.IsNullOrEmpty(textContent))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            // Tags are stripped first, then the remaining text goes through
                            // HtmlConverter before it becomes the summary.
                            textContent = HtmlRemoval.StripTagsCharArray(textContent);
                            string textConverter = HtmlConverter.ConvertHtml(textContent);
                            item.METINOZETI = textConverter;
                            // Summaries over 100 characters are cut to their first 80 plus "...",
                            // so a 120-character text becomes 83 characters; texts of 100 or fewer
                            // are kept whole.
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // Titles over 40 characters become their first 35 plus "..." (a
                        // 50-character title shows 38); a null or empty title gets the no-event
                        // message instead.
                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 40)
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir tamamlanmış etkinlik bulunamamıştır.";
                        }
                        else
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir tamamlanmış etkinlik bulunamamıştır.";
                        }

                        // The stored path is appended to App.MainUrl; items without one get a
                        // default slider image from the same host.
                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }

                    // Where is deferred, so the filter runs again each time the list enumerates
                    // ItemsSource, comparing against the time of that enumeration.
                    var getir = result.Where(x => x.KAYIT_TARIHI < DateTime.Now);

                    lstvwEtkinlikler.ItemsSource = getir;

                }
                else
                {
                    // With no matching record, the list is hidden and the kayitYok label takes its
                    // place.
                    lstvwEtkinlikler.IsVisible = false;
                    kayitYok.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                // Hides the popup shown before the failing call and reports ex.Message with the
                // failure icon; the list keeps whatever state it had.
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        /// <summary>
        /// Same flow as EtkinliklerTamamlananGetir, but it keeps records dated after now; a record
        /// dated exactly now falls in neither list.
        /// </summary>
        private async void EtkinliklerYaklasanGetir()
        {
            try
            {
                BilgilendirmeAramaInfo arama = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = 3,
                    BARO_ID = 42
                };

                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(arama);
                await App.LoadingPopupGizleAsync();
                if (result.Where(x => x.KAYIT_TARIHI > DateTime.Now).Count() > 0)
                {
                    foreach (var item in result)
                    {
                        item.Image_En = App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;
                        string textContent = item.METIN;
                        if (string.IsNullOrEmpty(textContent))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            textContent = HtmlRemoval.StripTagsCharArray(textContent);
                            string textConverter = HtmlConverter.ConvertHtml(textContent);
                            item.METINOZETI = textConverter;
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 40)
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir yaklaşan etkinlik bulunamamıştır.";
                        }
                        else
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir yaklaşan etkinlik bulunamamıştır.";
                        }

                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }

                    var getir = result.Where(x => x.KAYIT_TARIHI > DateTime.Now);

                    lstvwEtkinlikler.ItemsSource = getir;

                }
                else
                {
                    lstvwEtkinlikler.IsVisible = false;
                    kayitYok.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        /// <summary>
        /// Opens the tapped event's detail page as a modal.
        /// </summary>
        async void LstvwEtkinlikler_ItemSelected_1(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as BilgilendirmeInfo;
            if (item != null)
            {
                EtkinlikDetaySayfasi detay = new EtkinlikDetaySayfasi(item);

                await Navigation.PushModalAsync(new EtkinlikDetaySayfasi(item));
                // Clearing the selection lets the same row be tapped again; doing so raises this
                // handler once more with a null SelectedItem, which the null check above ignores.
                lstvwEtkinlikler.SelectedItem = null;
            }
        }

        /// <summary>
        /// Loads news (type 1) for the carousel; unlike the event loaders, it shows a warning popup
        /// when nothing comes back and keeps the items for the arrow handlers.
        /// </summary>
        private async void HaberBasliklariGetir()
        {
            try
            {
                BilgilendirmeAramaInfo arama = new BilgilendirmeAramaInfo { BILGILENDIRME_TURU_ID = 1, BARO_ID = 42 };                

                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(arama);

                // Copied before the count check, so its Count matches the number of carousel
                // cards, zero included.
                bilgilendirmeInfo = result.ToList();

                await App.LoadingPopupGizleAsync();
                if (result.Count() > 0)
                {
                    foreach (var item in result)
                    {
                        item.Image_En = App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;

                        string textContent = item.METIN;
                        if (string.IsNullOrEmpty(textContent))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            textContent = HtmlRemoval.StripTagsCharArray(textContent);
                            string textConverter = HtmlConverter.ConvertHtml(textContent);
                            item.METINOZETI = textConverter;
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // News titles have a looser limit: over 150 characters they become their
                        // first 100 plus "...", so a 160-character title shows 103 characters.
                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 150)
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 100) + "..." : "Herhangi bir haber bulunamamıştır.";
                        }
                        else
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir haber bulunamamıştır.";
                        }

                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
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
                {
                    // With no news, the carousel gets no source and the user sees a warning popup
                    // rather than a label.
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Haber Bulunamadı", EIslemSonucSimgesi.Uyari, false));
                }
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }

        /// <summary>
        /// Index kept by the arrow buttons; a swipe sets it to the card swiped to, so the arrows
        /// continue from there.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Steps back one card; at index 0 it does nothing, so i never goes negative.
        /// </summary>
        private void Onceki_Tapped(object sender, EventArgs e)
        {
            if (i == 0)
            {
                return;
            }
            i--;
            carouselImageList.SelectedIndex = i;
        }
        private void Sonraki_Tapped(object sender, EventArgs e)
        {
            // Stops when i is already the last card: with 5 news items, i = 4 gives 5 <= 5 and
            // returns.
            if (bilgilendirmeInfo.Count <= (i + 1))
            {
                return;
            }
            i++;
            carouselImageList.SelectedIndex = i;
        }

        private void CarouselImageList_ItemSwiped(PanCardView.CardsView view, PanCardView.EventArgs.ItemSwipedEventArgs args)
        {
            i = view.SelectedIndex;
        }

        private async void HaberDetayinaGit_Tapped(object sender, EventArgs e)
        {
            // The tap parameter carries the record id; this conversion sits outside the try, so a
            // missing or non-numeric parameter throws without the error popup.
            int BILGILENDIRME_ID = Convert.ToInt32((e as TappedEventArgs).Parameter);
            try
            {
                await App.LoadingPopupGosterAsync();
                // Fetches the full record by id rather than reusing the carousel item, then pushes
                // HaberDetaySayfasi onto the navigation stack, not modally as event details are.
                var HABER_DETAY = await BilgilendirmeManager.BilgilendirmeDetayi(BILGILENDIRME_ID);
                await App.LoadingPopupGizleAsync();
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
