/*
 * Code-behind for a popup page whose layout is defined and compiled from XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Popup.Loading
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPagePopup : PopupPage
    {
        public LoadingPagePopup()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
