/*
 * A Rg.Plugins.Popup page whose content is loaded from its XAML by InitializeComponent.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALLAVIO.Elements
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagePopupLoading : PopupPage
    {
        public PagePopupLoading(bool girisSayfasiMi=false)
        {
            InitializeComponent();
        }
    }
}
