/*
 * Empty content page that only loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace BaroApp
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
