/*
 * Shows a list of news items, loading them the first time the page appears and again on
 * pull-to-refresh. Each fetched item is prepared for display: its image size comes from the screen
 * width, its HTML body becomes a short plain-text summary, its title is shortened and its image
 * path becomes a full URL under App.MainUrl. Tapping an item fetches its detail by
 * BILGILENDIRME_ID and pushes a HaberDetaySayfasi. Every server call is wrapped by the loading
 * popup, and on an exception the popup is hidden and the exception message is shown in an
 * IslemSonucPopup.
 */
using RALLAVIO.Elements;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HaberlerSayfasi : RallavioContentPage
    {
        public HaberlerSayfasi() : base("#3246ad")
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // ItemsSource stays null until a non-empty fetch succeeds, so coming back to the page
            // reuses the list, while an empty or failed fetch is retried on the next appearance.
            if (lstvwHaberler.ItemsSource == null)
            {
                await HaberlerGetir();
            }

            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Haberler);
        }

        private async System.Threading.Tasks.Task HaberlerGetir()
        {
            try
            {
                await App.LoadingPopupGosterAsync();

                // The search criteria are fixed values, so every load requests the same list.
                IEnumerable<BilgilendirmeInfo> HABERLER = await BilgilendirmeManager.DuyurularGetir(new BilgilendirmeAramaInfo()
                {
                    BILGILENDIRME_TURU_ID = 1,
                    BARO_ID = 42
                });

                if (HABERLER.Count() > 0)
                {
                    foreach (BilgilendirmeInfo H in HABERLER)
                    {
                        // Width is the screen width less 22, height half of it; for example
                        // EkranEn 400 gives 378 by 189.
                        H.Image_En = App.ekranAyarlari.EkranEn - 22;
                        H.Image_Boy = H.Image_En / 2;

                        string METint = H.METIN;
                        if (string.IsNullOrEmpty(METint))
                        {
                            H.METINOZETI = "İçeriği Görüntülemek için Tıklayınız.";
                        }
                        else
                        {
                            // Tags are stripped before HtmlConverter runs. A summary over 100
                            // characters is cut to its first 80 plus "...", so 120 characters
                            // become 83, while 81 to 100 characters are kept whole.
                            METint = HtmlRemoval.StripTagsCharArray(METint);
                            string METINOZETI = HtmlConverter.ConvertHtml(METint);
                            H.METINOZETI = METINOZETI;
                            if (H.METINOZETI.Length > 100)
                            {
                                H.METINOZETI = H.METINOZETI.Substring(0, 80) + "...";
                            }
                            else
                            {
                                H.METINOZETI = H.METINOZETI;
                            }
                        }
                        // Titles over 150 characters become their first 100 plus "...", and a
                        // missing title is replaced by a no-news text.
                        if (!string.IsNullOrEmpty(H.BASLIK) && H.BASLIK.Length > 150)
                        {
                            H.BASLIKOZETI = !string.IsNullOrEmpty(H.BASLIK) ? H.BASLIK.Substring(0, 100) + "..." : "Herhangi bir haber bulunamamıştır.";
                        }
                        else
                        {
                            H.BASLIKOZETI = !string.IsNullOrEmpty(H.BASLIK) ? H.BASLIK : "Herhangi bir haber bulunamamıştır.";
                        }
                        // A missing image path falls back to a fixed image on the server, and any
                        // other path is appended to App.MainUrl.
                        if (string.IsNullOrEmpty(H.MOBIL_RESIM_DOSYA_YOLU))
                        {
                            H.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + "/img/sliderResimleri/636976792768270222.jpeg";
                        }
                        else
                        {
                            H.MOBIL_RESIM_DOSYA_YOLU = App.MainUrl + H.MOBIL_RESIM_DOSYA_YOLU;
                        }
                    }
                    // Assigned only when items exist, so a refresh that returns nothing leaves the
                    // earlier list on screen.
                    lstvwHaberler.ItemsSource = HABERLER;
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Haber Bulunamadı", EIslemSonucSimgesi.Uyari, false), true);
                }

                await App.LoadingPopupGizleAsync();
            }
            catch (Exception ex)
            {
                // Hiding the loading popup here as well keeps it from staying open after a
                // failure.
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }

        private async void lstvwHaberler_ItemSelected(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            try
            {
                BilgilendirmeInfo gonder = (BilgilendirmeInfo)e.Item;

                await App.LoadingPopupGosterAsync();

                var HABER_DETAY = await BilgilendirmeManager.BilgilendirmeDetayi(gonder.BILGILENDIRME_ID);

                // The loading popup is hidden before navigating so it does not cover the detail
                // page.
                await App.LoadingPopupGizleAsync();

                await Navigation.PushAsync(new HaberDetaySayfasi(HABER_DETAY));

                // Clearing the selection lets the same row be tapped again. This runs only after
                // the push succeeded.
                lstvwHaberler.SelectedItem = null;
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }

        private async void LstvwHaberler_Refreshing(object sender, EventArgs e)
        {
            // The refresh spinner is turned off at once, and the loading popup in HaberlerGetir
            // shows progress instead.
            lstvwHaberler.IsRefreshing = false;
            await HaberlerGetir();
        }
    }
}
