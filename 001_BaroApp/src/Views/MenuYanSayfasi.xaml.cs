/*
 * Builds the side menu page entirely in code. The header shows the user's avatar (or a default
 * icon) and name over a background image, and below it is a list of navigation entries sorted by
 * MenuId. The constructor calls MenuListesiGetir, which rebuilds the whole layout and assigns it
 * to Content each time it runs. The list is exposed through the ListView property so the owning
 * page can react to selections; each rebuild creates a new ListView, so a caller holding the
 * earlier instance keeps the old one.
 */
using BaroApp.Entities;
using BaroApp.Help;
using BaroApp.Views.Anasayfa;
using BaroApp.Views.Duyurular;
using BaroApp.Views.Etkinlik;
using BaroApp.Views.Hesaplama;
using BaroApp.Views.Mevzuat;
using BaroApp.Views.Yardim;
using BaroApp.Views.Yayinlar;
using ImageCircle.Forms.Plugin.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuYanSayfasi : ContentPage
    {
        /// <summary>
        /// Assigned only inside MenuListesiGetir, which the constructor always runs, so it is
        /// non-null once construction finishes.
        /// </summary>
        ListView listViewMenuYanSayfasi;
        public ListView ListView { get { return listViewMenuYanSayfasi; } }
        public MenuYanSayfasi(KullaniciInfo kullaniciInfo)
        {
            InitializeComponent();
            // InitializeComponent runs first; the Content assigned by MenuListesiGetir then
            // replaces whatever the XAML set.
            MenuListesiGetir(kullaniciInfo);
        }

        public void MenuListesiGetir(KullaniciInfo kullaniciInfo)
        {

            // Outer layout: a fixed 200-unit header row, with the star row giving all remaining
            // height to the menu list.
            var menuGrid = new Grid { RowSpacing = 0, BackgroundColor = Color.FromHex("#e5e5e5") };
            menuGrid.RowDefinitions.Add(new RowDefinition { Height = 200 });
            menuGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            menuGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var grid = new Grid { Margin = new Thickness(0, 0, 0, 10) };

            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Auto) });//profil resmi
            // The two star rows have equal weights (40 and 40), so they split the header height
            // left after the avatar row evenly between the welcome text and the name.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            Label menuBilgiLbl = new Label() { Text = "Baro Mobil'e Hoşgeldiniz.", TextColor = Color.White, FontSize = 16, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            Label adiLbl;
            CircleImage pp;
            List<MenuInfo> menu = new List<MenuInfo>();
            if (kullaniciInfo != null)
            {
                // Null name parts become empty strings, so Adi "Ali" with Soyadi null yields "Av.
                // Ali " with a trailing space.
                adiLbl = new Label() { Text = "Av. " + (kullaniciInfo.Adi != null ? kullaniciInfo.Adi : "") + " " + (kullaniciInfo.Soyadi != null ? kullaniciInfo.Soyadi : ""), TextColor = Color.White, FontSize = 12, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                if (kullaniciInfo.AvatarBase64 != null)
                {

                    // Strips a data-URI style prefix up to the first comma, e.g.
                    // "data:image/png;base64,AAAA" keeps "AAAA"; with no comma IndexOf returns -1
                    // and Substring(0) keeps the whole string.
                    int index = kullaniciInfo.AvatarBase64.IndexOf(",");
                    string base64 = kullaniciInfo.AvatarBase64.Substring(index + 1);
                    // Decoding happens inside the factory lambda, so a malformed string throws
                    // only when the image is loaded, not here, and each load gets a fresh
                    // MemoryStream.
                    var imageSrc = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(base64)));
                    pp = new CircleImage { Margin = new Thickness(5, 30, 5, 5), BorderColor = Color.Gray, BorderThickness = 1, HeightRequest = 100, WidthRequest = 100, Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = imageSrc };
                }
                else
                {
                    // Same circle settings as the avatar case, but with the bundled default icon.
                    pp = new CircleImage { Margin = new Thickness(5, 30, 5, 5), BorderColor = Color.Gray, BorderThickness = 1, HeightRequest = 100, WidthRequest = 100, Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = "son_yeni_icon.png" };
                }

            }
            else
            {
                // An empty label still fills row 2, so the header layout is the same whether or
                // not a user is given.
                adiLbl = new Label() { Text = "" };
                pp = new CircleImage { Margin = new Thickness(5, 30, 5, 5), BorderColor = Color.Gray, BorderThickness = 1, HeightRequest = 100, WidthRequest = 100, Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Source = "son_yeni_icon.png" };
            }
            grid.Children.Add(pp, 0, 0);
            grid.Children.Add(menuBilgiLbl, 0, 1);
            grid.Children.Add(adiLbl, 0, 2);

            // Display order comes from MenuId, not from the order of the Add calls; e.g. "Adliye
            // Yerleşim Planı" (200) is added last but is shown between "Baro Levhası" (150) and
            // "Haberler" (300).
            menu.Add(new MenuInfo() { MenuId = 1, MenuIkonu = FontAwesome.fahome, MenuAdi = "Anasayfa", HedefTipi = typeof(AnasayfaPage) });
            menu.Add(new MenuInfo() { MenuId = 100, MenuIkonu = FontAwesome.fabalancescale, MenuAdi = "Baro", HedefTipi = typeof(BaroSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 150, MenuIkonu = FontAwesome.fabookmark, MenuAdi = "Baro Levhası", HedefTipi = typeof(BaroLevhasiSorgula) });
            menu.Add(new MenuInfo() { MenuId = 300, MenuIkonu = FontAwesome.fanewspapero, MenuAdi = "Haberler", HedefTipi = typeof(HaberlerSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 350, MenuIkonu = FontAwesome.fabullhorn, MenuAdi = "Duyurular", HedefTipi = typeof(DuyurularPage) });
            menu.Add(new MenuInfo() { MenuId = 400, MenuIkonu = FontAwesome.facalendartimeso, MenuAdi = "Etkinlikler", HedefTipi = typeof(EtkinliklerSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 450, MenuIkonu = FontAwesome.facalculator, MenuAdi = "Hesaplama Araçları", HedefTipi = typeof(HesaplamaAraclari) });
            menu.Add(new MenuInfo() { MenuId = 550, MenuIkonu = FontAwesome.fabook, MenuAdi = "Mevzuat", HedefTipi = typeof(MevzuatSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 750, MenuIkonu = FontAwesome.fafiletexto, MenuAdi = "Yayınlar", HedefTipi = typeof(YayinlarSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 800, MenuIkonu = FontAwesome.facog, MenuAdi = "Ayarlar", HedefTipi = typeof(AyarlarSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 850, MenuIkonu = FontAwesome.faquestion, MenuAdi = "Yardım", HedefTipi = typeof(YardimSayfasi) });
            menu.Add(new MenuInfo() { MenuId = 200, MenuIkonu = FontAwesome.fagavel, MenuAdi = "Adliye Yerleşim Planı", HedefTipi = typeof(MahkemelerSayfasi) });
            // The static login flag is read only when the menu is built, so the exit entry appears
            // or disappears only after MenuListesiGetir runs again.
            if (BeniHatirlaAyarlari.kullaniciGirisYaptiMi)
            {
                // Id 1000 sorts this entry last. Its HedefTipi matches the home entry's, so only
                // MenuId, icon and name tell the two apart.
                menu.Add(new MenuInfo() { MenuId = 1000, MenuIkonu = FontAwesome.fapoweroff, MenuAdi = "Çıkış", HedefTipi = typeof(AnasayfaPage) });
            }
            // OrderBy is stable, and all ids here are distinct, so the resulting order is fully
            // determined.
            List<MenuInfo> menuIslemListesi = menu.OrderBy(x => x.MenuId).ToList();

            listViewMenuYanSayfasi = new ListView
            {
                ItemsSource = menuIslemListesi,
                RowHeight = 40,
                BackgroundColor = Color.White,
                ItemTemplate = new DataTemplate(() =>
                {
                    // The template runs once for each row cell the ListView creates, so every cell
                    // gets its own grid and labels.
                    Grid satirGrid = new Grid() { Padding = new Thickness(5, 10, 5, 5), BackgroundColor = Color.White };
                    // Star weights of 20 and 80 give the icon one fifth of the row width and the
                    // name the rest.
                    satirGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20, GridUnitType.Star) });
                    satirGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80, GridUnitType.Star) });
                    satirGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });

                    Label lblIkonu = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black, FontSize = 18 };
                    // Bindings use property names as strings, so renaming MenuIkonu or MenuAdi in
                    // MenuInfo would leave these labels blank without a compile error.
                    lblIkonu.SetBinding(Label.TextProperty, "MenuIkonu");
                    Label lblAdi = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = 14, FontFamily = "Roboto" };
                    lblAdi.SetBinding(Label.TextProperty, "MenuAdi");
                    satirGrid.Children.Add(lblIkonu, 0, 0);
                    satirGrid.Children.Add(lblAdi, 1, 0);

                    ViewCell cell = new ViewCell { View = satirGrid };
                    return cell;
                }),
                SeparatorVisibility = SeparatorVisibility.None

            };
            // Added without a row or column, so it lands in row 0, column 0; added before the
            // header grid, it is drawn behind it as the header background.
            menuGrid.Children.Add(new Image() { Aspect = Aspect.AspectFill, Source = "menu_profil_back.png" });
            menuGrid.Children.Add(grid, 0, 0);
            menuGrid.Children.Add(listViewMenuYanSayfasi, 0, 1);
            // Replaces the page Content on every call, discarding the previous menu layout.
            Content = new StackLayout
            {
                Children = {
                     menuGrid
                }
            };
        }
    }
}
