/*
 * Builds the app's master-detail shell, with a side menu page as master and the home page inside a
 * navigation page as detail. Picking a side menu item replaces the detail with a new instance of
 * that item's target page type. Item id 1000 instead clears the signed-in flag and swaps the app's
 * main page for a new shell built without a user.
 */
using BaroApp.Entities;
using BaroApp.Help;
using BaroApp.Views.Anasayfa;
using System;
using Xamarin.Forms;

namespace BaroApp.Views
{
    public class MenuSayfasi : MasterDetailPage
    {
        public MenuYanSayfasi menuYanSayfasi;

        public MenuSayfasi()
        {

        }
        public MenuSayfasi(KullaniciInfo kullaniciInfo)
        {
            menuYanSayfasi = new MenuYanSayfasi(kullaniciInfo)
            {
                BackgroundColor = Color.White
            };
            Master = menuYanSayfasi;
            Detail = new NavigationPage(new AnasayfaPage()) { BarTextColor = Color.White };
            menuYanSayfasi.ListView.ItemSelected += MenuSec;
            IsPresented = false;
        }
        private void MenuSec(object sender, SelectedItemChangedEventArgs e)
        {
            MenuInfo menu = e.SelectedItem as MenuInfo;
            if (menu != null)
            {
                if (menu.MenuId == 1000)
                {
                    //kullanıcı oturumu
                    BeniHatirlaAyarlari.kullaniciGirisYaptiMi = false;

                    App.Current.MainPage = new MenuSayfasi(null);
                    Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Views.Anasayfa.AnasayfaPage))) { BarTextColor = Color.White };
                }
                else
                {
                    Detail = new NavigationPage((Page)Activator.CreateInstance(menu.HedefTipi)) { BarTextColor = Color.White };
                    // Clearing the selection lets the same item be picked again, because
                    // ItemSelected is raised only when the selection changes.
                    menuYanSayfasi.ListView.SelectedItem = null;
                }
                IsPresented = false;
            }
        }
    }
}
