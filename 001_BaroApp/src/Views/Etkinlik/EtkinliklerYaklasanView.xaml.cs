/*
 * Loads announcements from BilgilendirmeManager, keeps those whose KAYIT_TARIHI is later than now,
 * and shows them in lstvwEtkinlikler with a summary, a shortened heading, an image size and a full
 * image URL filled in. EtkinliklerGetir runs from the constructor and again on pull-to-refresh,
 * and wraps the fetch in the loading popup. Any failure hides the popup and shows the exception
 * message. Selecting a row opens EtkinlikDetaySayfasi modally.
 */
using BaroApp.Entities;
using BaroApp.Managers;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Etkinlik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EtkinliklerYaklasanView : ContentView
    {
        public EtkinliklerYaklasanView()
        {
            InitializeComponent();
            // This call is not awaited (async void), so the constructor continues while the fetch
            // runs, and errors are handled inside EtkinliklerGetir.
            EtkinliklerGetir();
            lstvwEtkinlikler.HeightRequest = App.ekranAyarlari.EkranBoy * 0.79;
        }
        private async void EtkinliklerGetir()
        {
            try
            {
                var arama = new BilgilendirmeAramaInfo
                {
                    BILGILENDIRME_TURU_ID = 3,
                    BARO_ID = 42
                };
                await App.LoadingPopupGosterAsync();
                var result = await BilgilendirmeManager.DuyurularGetir(arama);
                // When the fetch throws, this line is skipped and the catch hides the popup.
                await App.LoadingPopupGizleAsync();
                // If no item is dated after DateTime.Now, the list is hidden and kayitYok is shown
                // instead.
                if (result.Where(x => x.KAYIT_TARIHI > DateTime.Now).Count() > 0)
                {
                    // Every returned item is prepared, including ones the later filter drops.
                    foreach (var item in result)
                    {
                        // The width is the screen width minus 22 and the height is half of that,
                        // so a width of 360 gives 338 by 169.
                        item.Image_En = App.ekranAyarlari.EkranEn - 22;
                        item.Image_Boy = item.Image_En / 2;
                        string bilgiTexti = item.METIN;
                        if (string.IsNullOrEmpty(bilgiTexti))
                        {
                            item.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            // Tags are stripped and the result is passed through HtmlConverter
                            // before it is shortened.
                            bilgiTexti = HtmlRemoval.StripTagsCharArray(bilgiTexti);
                            string convertedHtml = HtmlConverter.ConvertHtml(bilgiTexti);
                            item.METINOZETI = convertedHtml;
                            // Only summaries over 100 characters are cut, and then to the first 80
                            // plus "...", so a 90-character summary stays whole.
                            if (item.METINOZETI.Length > 100)
                            {
                                item.METINOZETI = item.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                item.METINOZETI = item.METINOZETI;
                            }
                        }

                        // Headings over 40 characters become the first 35 plus "...", and null or
                        // empty headings get the fixed no-event text.
                        if (!string.IsNullOrEmpty(item.BASLIK) && item.BASLIK.Length > 40)
                        {
                            item.BASLIKOZETI = (!string.IsNullOrEmpty(item.BASLIK)) ? item.BASLIK.Substring(0, 35) + "..." : "Herhangi bir yaklaşan etkinlik bulunamamıştır.";
                        }
                        else
                        {
                            item.BASLIKOZETI = !string.IsNullOrEmpty(item.BASLIK) ? item.BASLIK : "Herhangi bir yaklaşan etkinlik bulunamamıştır.";
                        }

                        // Stored paths are appended to App.MainUrl with no separator added, and a
                        // missing path falls back to a fixed image under the same host.
                        if (string.IsNullOrEmpty(item.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            item.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + item.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }
                    // This is deferred LINQ, so the date filter is evaluated when the ListView
                    // enumerates it.
                    var etkinlikler = result.Where(x => x.KAYIT_TARIHI > DateTime.Now);
                    lstvwEtkinlikler.ItemsSource = etkinlikler;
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
                await PopupNavigation.Instance.PushAsync(new Popup.IslemSonucIslemOnayEkranlari
                  .IslemSonucPopup(ex.Message, Enums.EIslemSonucSimgesi.Basarisiz, false), true);
            }


        }
        private async void lstvwEtkinlikler_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var secilenItem = e.SelectedItem as BilgilendirmeInfo;
            if (secilenItem != null)
            {
                new EtkinlikDetaySayfasi(secilenItem);
                await Navigation.PushModalAsync(new EtkinlikDetaySayfasi(secilenItem));
                // Clearing the selection after the modal push lets the same row raise ItemSelected
                // again.
                lstvwEtkinlikler.SelectedItem = null;
            }
        }

        private void LstvwEtkinlikler_Refreshing(object sender, EventArgs e)
        {
            // The refresh spinner stops at once, and the unawaited reload shows the loading popup
            // instead.
            lstvwEtkinlikler.IsRefreshing = false;
            EtkinliklerGetir();
        }
    }
}
