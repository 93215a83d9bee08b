using BaroApp;
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// Base page that keeps App's toolbar colour stack: it is recorded there when it appears and
    /// taken off when it disappears. An empty colour gets the stack's default.
    /// </summary>
    public class RallavioContentPage : ContentPage
    {
        private readonly string toolbarRengi;

        public RallavioContentPage(string toolbarRengi)
        {
            this.toolbarRengi = string.IsNullOrEmpty(toolbarRengi) ? null : toolbarRengi;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.SayfaToolBarKayitYeniSayfa(GetType().Name, toolbarRengi);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.EskiSayfaToolBarDegistir(GetType().Name);
        }
    }
}
