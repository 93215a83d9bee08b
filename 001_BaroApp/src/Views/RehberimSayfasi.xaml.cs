/*
 * Tabbed page whose constructor sets its title and adds two child pages as tabs.
 */
using BaroApp.Managers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    class RehberimSayfasi:TabbedPage
    {

        public RehberimSayfasi()
        {
            this.Title = "Rehberim";
            // Tabs appear in the order they are added.
            Children.Add(new RehberEkleSayfasi() { Title = "Kişi Ekle" });
            Children.Add(new BilgilendirmeSayfasi() { Title = "Bilgilendirme" });
        }



    }
}
