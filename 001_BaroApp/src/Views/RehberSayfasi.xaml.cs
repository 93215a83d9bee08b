/*
 * Code-behind for a XAML-compiled content page: the constructor builds the markup, and a list
 * selection handler reads the binding context and the selected item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RehberSayfasi : ContentPage
    {
        public RehberSayfasi()
        {
            // Loads the compiled XAML so its controls exist.
            InitializeComponent();
        }

        void lstViewRehber_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var Bilgi = this.BindingContext;
            var item = e.SelectedItem;

        }
    }
}
