/*
 * A confirmation popup that shows a message, optionally in bold, and reports the user's choice
 * through a task. The confirm and close handlers and the back button set the choice, and
 * OnDisappearing completes the task with it, so callers can await the answer after showing the
 * popup.
 */
using System;
using System.Threading.Tasks;
using BaroApp.Enums;
using Rg.Plugins.Popup.Services;
using PopupPage = Rg.Plugins.Popup.Pages.PopupPage;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IslemOnayPopup : PopupPage
    {
        public IslemOnayPopup(string bilgiMesaji,bool isBold = false)
        {
            InitializeComponent();
            mesajIcerikMetni.Text = bilgiMesaji;
            mesajIcerikMetni.FontAttributes = isBold ? Xamarin.Forms.FontAttributes.Bold : Xamarin.Forms.FontAttributes.None;
             // Each popup gets its own task source, so each instance reports one answer.
             _islemOnayDurumuTask = new TaskCompletionSource<EOnayDurumu>();
        }

        /// <summary>
        /// Stays Beklemede if the popup disappears without a button or back press, and the task
        /// then yields that value.
        /// </summary>
        public EOnayDurumu IslemOnayDurumu = EOnayDurumu.Beklemede;

        /// <summary>
        /// Callers await this; it completes only when OnDisappearing runs.
        /// </summary>
        public Task<EOnayDurumu> IslemOnaylandiMi
        {
            get
            {
                return _islemOnayDurumuTask.Task;
            }
        }

        TaskCompletionSource<EOnayDurumu> _islemOnayDurumuTask
        {
            get;
            set;
        }

        async void Onayla(object sender, EventArgs e)
        {
            IslemOnayDurumu = EOnayDurumu.Onaylandi;
            // Popping the page triggers OnDisappearing, which publishes the state set above.
            await PopupNavigation.PopAsync();
        }
        async void PopupKapat(object sender, EventArgs e)
        {
            IslemOnayDurumu = EOnayDurumu.Onaylanmadi;
            await PopupNavigation.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            IslemOnayDurumu = EOnayDurumu.Onaylanmadi;
            // The state is set to declined before base decides how the back press is handled.
            return base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            // The result is published here rather than in the handlers, so every way of closing
            // reports through one place.
            _islemOnayDurumuTask.SetResult(IslemOnayDurumu);
            base.OnDisappearing();
        }
    }
}
