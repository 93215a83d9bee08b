/*
 * Content page whose constructor does nothing except load its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BaroApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroMenuSayfasiDetail : ContentPage
    {
        public BaroMenuSayfasiDetail ()
        {
            InitializeComponent ();
        }
    }
}
