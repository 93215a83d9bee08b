/*
 * Expands or collapses a publication row when tapped: it fetches the row's media files behind a
 * loading popup, then adds or clears an expanded view beneath the row and rotates its image to
 * match.
 */
using BaroApp.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Yayinlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YayinListviewItemTemplateView : ContentView
    {
        public YayinListviewItemTemplateView()
        {
            InitializeComponent();
        }
        async void Uhap_OnTapped(object sender, System.EventArgs e)
        {
            var stackLayout = sender as StackLayout;
            if (stackLayout == null)
                return;

            // Only the first gesture recognizer is checked, and its CommandParameter must hold the
            // row's YayinlarInfo, or the tap is silently ignored.
            var weselectedItem = stackLayout.GestureRecognizers.First() as TapGestureRecognizer;
            if (weselectedItem == null)
                return;

            var _YayinlarInfo = weselectedItem.CommandParameter as YayinlarInfo;
            if (_YayinlarInfo == null)
                return;

            try
            {
                await App.LoadingPopupGosterAsync();

                // The media files are fetched on every tap, including taps that only collapse the
                // row.
                List<BaroMedyaDosyaInfo> BaroMedyaDosyaInfoListe = await Managers.BaroMedyaManager.BaroMedyaDosyalarGetir(_YayinlarInfo.BARO_MEDYA_ID);

                await App.LoadingPopupGizleAsync();


                // An empty detail area means the row is collapsed, so the children count doubles
                // as the expanded state.
                if (!this.stackLayoutUhapDetay.Children.Any())
                {
                    // Rotation 90 marks the expanded state, and 360 turns the image back to its
                    // resting angle.
                    this.imageUhap.Rotation = 90;
                    this.stackLayoutUhapDetay.Children.Add(new YayinListviewExpandedView(BaroMedyaDosyaInfoListe));
                }
                else
                {
                    this.imageUhap.Rotation = 360;
                    this.stackLayoutUhapDetay.Children.Clear();
                }
            }
            catch (Exception exception)
            {
                // The popup is hidden again because a failed fetch skips the earlier hide.
                await App.LoadingPopupGizleAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Views.Popup.IslemSonucIslemOnayEkranlari.IslemSonucPopup(exception.Message, Enums.EIslemSonucSimgesi.Basarisiz, false));
            }
        }
    }
}
