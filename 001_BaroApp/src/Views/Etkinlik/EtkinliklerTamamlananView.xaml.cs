/*
 * Fetches announcements for a fixed type and bar ID, keeps only those whose record date is already
 * past, and binds them to a list. If none are past, an empty-state view is shown instead. Before
 * binding, each fetched item gets display fields: image size, a shortened plain-text summary, a
 * shortened title and an absolute image URL. Tapping a row opens its detail page modally.
 * Pull-to-refresh reruns the same load.
 */
using System;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Etkinlik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EtkinliklerTamamlananView : ContentView
    {
        #region Constructor
        public EtkinliklerTamamlananView()
        {
            InitializeComponent();

            // The load is started without being awaited, so the grid height below is set before
            // the data arrives; the height is 79% of the screen height.
            EtkinliklerGetir();
            gridSayfa.HeightRequest = App.ekranAyarlari.EkranBoy * 0.79;
        }
        #endregion

        #region Method
        /// <summary>
        /// async void, so callers cannot await it; any exception is caught here and shown in a
        /// failure popup.
        /// </summary>
        private async void EtkinliklerGetir()
        {
            try
            {
                BilgilendirmeAramaInfo aramaBilgileri = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = 3,
                    BARO_ID = 42
                };

                await App.LoadingPopupGosterAsync();
                var list = await BilgilendirmeManager.DuyurularGetir(aramaBilgileri);
                // When no record date is earlier than now, the list is hidden and the empty-state
                // view is shown.
                var sayi = list.Where(x => x.KAYIT_TARIHI < DateTime.Now).Count();
                if (sayi > 0)
                {
                    // Every fetched item is prepared, including future ones that are filtered out
                    // later.
                    foreach (var item in list)
                    {
                        // For example, a screen width of 400 gives an image of 378 by 189.
                        item.Image_En =  App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;
                        string html = item.METIN;
                        if (string.IsNullOrEmpty(html))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            html = HtmlRemoval.StripTagsCharArray(html);
                            string vSonuc = HtmlConverter.ConvertHtml(html);
                            item.METINOZETI = vSonuc;
                            // Only texts longer than 100 characters are shortened, to their first
                            // 80 plus "...". A 150-character text becomes 83 characters; a
                            // 90-character text stays whole.
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }
                        // Titles over 40 characters keep 35 plus "...", so a 50-character title
                        // becomes 38 characters. An empty title is replaced by a fixed message.
                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 40)
                        {
                            item.BASLIKOZETI = (!string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir tamamlanmış etkinlik bulunamamıştır.");
                        }
                        else
                        {
                            item.BASLIKOZETI = (!string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir tamamlanmış etkinlik bulunamamıştır.");
                        }

                        // A stored relative path is prefixed with App.MainUrl; a missing path
                        // falls back to a default image on the same host.
                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }

                    // This Where is deferred, so the date filter is evaluated again each time the
                    // list enumerates its source.
                    var siramsSayisi = list.Where(x => x.KAYIT_TARIHI < DateTime.Now);
                    lstvwEtkinlikler.ItemsSource = siramsSayisi;

                    await App.LoadingPopupGizleAsync();
                    return;
                } 

                lstvwEtkinlikler.IsVisible = false;
                kayitYok.IsVisible = true;

            }
            catch (Exception ex)
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
            // Reached on the empty path and after an error, so the loading popup opened before the
            // fetch is hidden.
            await App.LoadingPopupGizleAsync();
        }

        private async void lstvwEtkinlikler_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            BilgilendirmeInfo rowItem = e.SelectedItem as BilgilendirmeInfo;
            // Clearing the selection lets the same row be tapped again. It also raises this
            // handler with a null item, which the check below ignores.
            lstvwEtkinlikler.SelectedItem = null;
            if (rowItem != null)
            {
                var page = new EtkinlikDetaySayfasi(rowItem);
                await Navigation.PushModalAsync(new EtkinlikDetaySayfasi(rowItem));
                lstvwEtkinlikler.SelectedItem = null;
            }
        }

        private void LstvwEtkinlikler_Refreshing(object sender, EventArgs e)
        {
            // The refresh spinner is stopped at once, since the reload shows its own loading
            // popup.
            lstvwEtkinlikler.IsRefreshing = false;
            EtkinliklerGetir();
        }
        #endregion
    }
}
