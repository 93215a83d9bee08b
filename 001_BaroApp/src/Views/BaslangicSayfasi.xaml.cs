/*
 * Start page code-behind whose button click replaces the app's root page with a new AnasayfaPage.
 */
using BaroApp.Views.Anasayfa;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaslangicSayfasi : ContentPage
    {
        public BaslangicSayfasi()
        {
            InitializeComponent();
        }

        private void baslangicAnasayfaButonu_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage instead of pushing a page leaves no back-navigation route to this
            // page.
            Application.Current.MainPage = new AnasayfaPage();
        }
    }
}
