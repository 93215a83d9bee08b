/*
 * Builds a page that stacks one YardimView per item of YardimViewModel's yardimListesi inside the
 * XAML scrollView, and passes EMenu.Yardim to BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol each
 * time the page appears.
 */
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Views.Menu;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Yardim
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YardimSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        public YardimSayfasi() : base ("#3246ad")
        {
            // InitializeComponent assigns the XAML-named scrollView, so it must run before
            // scrollView.Content is set below.
            InitializeComponent();
            var yardimListesi = new YardimViewModel().yardimListesi.ToList();

            // Zero spacing and padding place the views edge to edge, in list order.
            StackLayout stackLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0)
            };
            foreach (var item in yardimListesi)
            {
                stackLayout.Children.Add(new YardimView(item));
            }
            scrollView.Content = stackLayout;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Yardim);
        }
    }
}
