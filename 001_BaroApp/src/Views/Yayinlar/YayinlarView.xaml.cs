/*
 * Builds a scrollable list of publications of one media type. The int constructor sizes the scroll
 * view and starts an async fetch of the first page of up to 100 records. When the fetch finishes,
 * the view shows an empty-state label chosen by type when nothing came back. Each record becomes
 * an expandable download view inside a new stack that replaces the scroll view's content. The
 * parameterless constructor only sizes the view and loads nothing.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Yayinlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YayinlarView : ContentView
    {
        /// <summary>
        /// Starts empty and is replaced by the fetch result, which ListeVeriKontrolu then reads.
        /// </summary>
        ObservableCollection<YayinlarInfo> list = new ObservableCollection<YayinlarInfo>();

        public YayinlarView(int yayinTipi)
        {
            InitializeComponent();
            // For example, a screen height of 800 gives a scroll view of 600.
            scrollView.HeightRequest = App.ekranAyarlari.EkranBoy * 0.75;
            // The method is async void, so the constructor returns before any data arrives and the
            // content appears later.
            YayinlarGetir(yayinTipi);
        }

        /// <summary>
        /// Without a type, no fetch runs and the scroll view keeps its XAML content.
        /// </summary>
        public YayinlarView()
        {
            InitializeComponent();
            scrollView.HeightRequest = App.ekranAyarlari.EkranBoy * 0.75;
        }

        private async void YayinlarGetir(int yayinTipi)
        {
            try
            {
                // Only the first page is requested, so records beyond the first 100 are never
                // loaded.
                YayinlarAramaInfo yayinlarAramaInfo = new YayinlarAramaInfo
                {
                    BARO_ID = 42,
                    SayfaNo = 1,
                    SayfaBasinaKayitSayisi = 100,
                    BARO_MEDYA_TURU_ID = yayinTipi
                };

                await App.LoadingPopupGosterAsync();
                list = await BaroMedyaManager.YayinlarGetir(yayinlarAramaInfo);
                // If the fetch throws, this line is skipped and the catch hides the loading popup.
                await App.LoadingPopupGizleAsync();

                // This must run after the list is reassigned, or it would test the old contents.
                ListeVeriKontrolu(yayinTipi);

                StackLayout stackLayoutMain = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0)
                };

                // An empty result still produces an empty stack that replaces any earlier content.
                foreach (YayinlarInfo item in list)
                {
                    stackLayoutMain.Children.Add(new ExpandableFileDownloadView(item));
                }

                scrollView.Content = stackLayoutMain;
            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false));
            }
        }
        private void ListeVeriKontrolu(int yayinTipi)
        {
            if (!list.Any())
            {
                // A type outside these three cases leaves the label text unchanged but still makes
                // the label visible.
                switch ((EYayinlarTipi)yayinTipi)
                {
                    case EYayinlarTipi.Dergi:
                        labelKayitSayisiKontrol.Text = "Kayıtlı Dergi bulunamadı.";
                        break;
                    case EYayinlarTipi.Bulten:
                        labelKayitSayisiKontrol.Text = "Kayıtlı Bülten bulunamadı.";
                        break;
                    case EYayinlarTipi.EBulten:
                        labelKayitSayisiKontrol.Text = "Kayıtlı E-Bülten bulunamadı.";
                        break;
                }

                labelKayitSayisiKontrol.IsVisible = true;
            }
            else
                labelKayitSayisiKontrol.IsVisible = false;
        }
    }
}
