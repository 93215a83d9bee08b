/*
 * Shows a list of media file records and opens the one the user taps. Tapping an entry looks the
 * file up by its ID through DosyaManager, with a loading popup shown around the request, then
 * hands the returned string to the device as a URI. Any failure hides the loading popup and
 * reports the exception message in a result popup.
 */
using BaroApp.Entities;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Yayinlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YayinListviewExpandedView : ContentView
    {
        public YayinListviewExpandedView(List<BaroMedyaDosyaInfo> BaroMedyas)
        {
            InitializeComponent();
            dosyaListesi.ItemsSource = BaroMedyas;
        }

        private async void dosyaListesi_ItemSelected(object sender, ItemTappedEventArgs e)
        {
            // A tap event with no item is ignored.
            if (e.Item == null)
                return;

            try
            {
                BaroMedyaDosyaInfo selectedDosya = (BaroMedyaDosyaInfo)e.Item;

                DosyaAramaInfo dosyaAramaInfo = new DosyaAramaInfo { KayitID = selectedDosya.DOSYA_ID };

                await App.LoadingPopupGosterAsync();
                string fileStream = await DosyaManager.DosyaGetir(dosyaAramaInfo);
                await App.LoadingPopupGizleAsync();

                // The fetched string is parsed as a URI, so a value that is not a valid absolute
                // URI throws here and is reported by the catch.
                Device.OpenUri(new Uri(fileStream.ToString()));
            }
            catch (Exception ex)
            {
                // Hiding the popup here covers a failure that happens while the popup is still
                // showing.
                await App.LoadingPopupGizleAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, Enums.EIslemSonucSimgesi.Basarisiz, false));
            }
        }
    }
}
