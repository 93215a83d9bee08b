/*
 * Shows a result message with a status icon chosen from EIslemSonucSimgesi, and lets the caller
 * await how the popup was dismissed. The TaskCompletionSource made in the constructor is completed
 * in OnDisappearing with the recorded state. That state is Kapatildi when the close handler or the
 * back button ran first, and otherwise stays at its initial value, Acik.
 */
using System.Threading.Tasks;
using BaroApp.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IslemSonucPopup : PopupPage
    {
        /// <summary>
        /// This stays Acik unless one of the two close paths sets it before the popup disappears.
        /// </summary>
        private EPopupKapanmaDurumu PopupKapanmaDurumu = EPopupKapanmaDurumu.Acik;

        /// <summary>
        /// This task completes only after OnDisappearing, so awaiting it right after pushing the
        /// popup waits until the popup leaves the screen.
        /// </summary>
        public Task<EPopupKapanmaDurumu> PopupKapatildiMi {
            get {
                return _popupKapatilmaDurumuTask.Task;
            }
        }

        TaskCompletionSource<EPopupKapanmaDurumu> _popupKapatilmaDurumuTask { get; set; }

        public IslemSonucPopup(string bilgiMesaji, EIslemSonucSimgesi islemSonucSimgesi, bool isBold = false)
		{
			InitializeComponent();
            mesajIcerikMetni.Text = bilgiMesaji;
            imageDurumSimgesi.Source = PopupDurumSimgesiBelirle(islemSonucSimgesi);
            mesajIcerikMetni.FontAttributes = isBold ? FontAttributes.Bold : FontAttributes.None;
            _popupKapatilmaDurumuTask = new TaskCompletionSource<EPopupKapanmaDurumu>();
        }

        async void UygulamaHakkindaPopupKapat(object sender, EventArgs e)
        {
            PopupKapanmaDurumu = EPopupKapanmaDurumu.Kapatildi;
            // The state is recorded before PopAsync, because popping runs OnDisappearing, which
            // reads it.
            await PopupNavigation.Instance.PopAsync();
        }

        string PopupDurumSimgesiBelirle(EIslemSonucSimgesi islemSonucSimgesi)
        {
            switch (islemSonucSimgesi)
            {
                case EIslemSonucSimgesi.Uyari:
                    return "unlem.png";
                case EIslemSonucSimgesi.Basarisiz:
                    return "carpi.png";
                case EIslemSonucSimgesi.Basarili:
                    return "onay.png";
                case EIslemSonucSimgesi.Bilgi:
                    return "infoIslemBilgi.png";
                // Unknown enum values fall back to the same warning image as Uyari.
                default:
                    return "unlem.png";
            }
        }

        protected override bool OnBackButtonPressed()
        {
            PopupKapanmaDurumu = EPopupKapanmaDurumu.Kapatildi;
            return base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this._popupKapatilmaDurumuTask.SetResult(PopupKapanmaDurumu);
        }
    }
}
