/*
 * Acts as a master-detail shell that turns numeric menu ids into detail pages and navigates to
 * them. NavigateFromMenu keeps pages in a dictionary seeded with the XAML-defined detail under id
 * 1, creates missing ones through a switch and reuses them afterwards, except that ids 150, 450,
 * 550 and 750 get a new page on each call. Id 1 pops the detail stack to its root. Other ids push
 * the chosen page, after taking any earlier copy of it out of the stack. The menu pane is closed
 * in a platform-specific way, and every change in its visibility asks a keyboard helper to hide
 * the keyboard.
 */
using BaroApp.Views.Etkinlik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RALLAVIO.Help;

using BaroApp.Views.Anasayfa;
using BaroApp.Views.Duyurular;
using BaroApp.Views.Mevzuat;
using BaroApp.Views.Yardim;
using BaroApp.Views.Yayinlar;
using BaroApp.Views.Hesaplama;
using Rg.Plugins.Popup.Services;
using BaroApp.Views.Menu;

namespace BaroApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroMenuSayfasi : MasterDetailPage
    {
        /// <summary>
        /// Maps menu ids to page instances, which NavigateFromMenu fills on first request and reads
        /// on each later one.
        /// </summary>
        Dictionary<int, Page> MenuPages = new Dictionary<int, Page>();
        public BaroMenuSayfasi()
        {
            InitializeComponent();

            this.MasterBehavior = MasterBehavior.SplitOnLandscape;

            // Registers the detail page built by the XAML as id 1, so the home entry resolves to
            // that same instance.
            MenuPages.Add(1, Detail);
        }

        public async Task NavigateFromMenu(int id)
        {
            if (!MenuPages.ContainsKey(id))
            {

                // Unknown ids fall through to the default branch: for example, id 999 stores a
                // new, unwrapped AnasayfaPage under key 999.
                switch (id)
                {
                    case 1:
                        MenuPages.Add(id, new NavigationPage(new AnasayfaPage()));
                        break;
                    case 100:
                        MenuPages.Add(id, new BaroSayfasi());
                        break;
                    case 125:
                        MenuPages.Add(id, new KomisyonlarSayfasi());
                        break;
                    case 150:
                        MenuPages.Add(id, new BaroLevhasiSorgula());
                        break;
                    case 200:
                        MenuPages.Add(id, new MahkemelerSayfasi());
                        break;
                    case 300:
                        MenuPages.Add(id, new HaberlerSayfasi());
                        break;
                    case 350:
                        MenuPages.Add(id, new DuyurularPage());
                        break;
                    case 400:
                        MenuPages.Add(id, new EtkinliklerSayfasi());
                        break;
                    case 450:
                        MenuPages.Add(id, new HesaplamaAraclari());
                        break;
                    case 500:
                        MenuPages.Add(id, new AnlasmaliKurumlarSayfasi());
                        break;
                    case 550:
                        MenuPages.Add(id, new MevzuatSayfasi());
                        break;
                    case 750:
                        MenuPages.Add(id, new YayinlarSayfasi());
                        break;
                    case 800:
                        MenuPages.Add(id, new AyarlarSayfasi());
                        break;
                    case 850:
                        MenuPages.Add(id, new YardimSayfasi());
                        break;
                    default:
                        MenuPages.Add(id, new AnasayfaPage());
                        break;
                }
            }
            var newPage = MenuPages[id];

            // These four ids swap the cached instance for a new page on every call, while the
            // dictionary entry itself stays as first created.
            if (150 == id)
            {
                newPage = new BaroLevhasiSorgula();
            }
            if (450 == id)
            {
                newPage = new HesaplamaAraclari();
            }
            if (750 == id)
            {
                newPage = new YayinlarSayfasi();
            }
            if (550 == id)
            {
                newPage = new MevzuatSayfasi();
            }

            var detailNavPage = Detail as NavigationPage;

            // Closes the menu when the chosen page is already on top. A page freshly created above
            // never equals the current page.
            if (detailNavPage?.CurrentPage == newPage)
            {
                IsPresented = false;
            }


            // Removing before adding keeps a single handler attached, even though this runs on
            // every navigation.
            IsPresentedChanged -= BaroMenuSayfasi_IsPresentedChanged;
            IsPresentedChanged += BaroMenuSayfasi_IsPresentedChanged;

            // The home entry only unwinds the detail stack to its root and pushes nothing. On
            // Android the pane closes after a 100 ms delay.
            if (id == 1)
            {
                await Detail.Navigation.PopToRootAsync();
                if (Device.RuntimePlatform == "iOS")
                {
                    IsPresented = false;
                }
                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(100);
                    IsPresented = false;
                }
                return;
            }

            if (newPage != null && detailNavPage?.CurrentPage != newPage)
            {
                // Takes an earlier copy of this page out of the stack, so pushing it again moves
                // it to the top and it never appears twice.
                if (Detail.Navigation.NavigationStack.Contains(newPage))
                {
                    Detail.Navigation.RemovePage(newPage);
                }


                if (Device.RuntimePlatform == "iOS")
                {
                    IsPresented = false;
                }

                // The push is posted to the main thread and not awaited, so the method can return
                // before the new page is shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Detail.Navigation.PushAsync(newPage);
                });
                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(100);
                    IsPresented = false;
                }


            }
        }

        /// <summary>
        /// Runs whenever the pane opens or closes. It fetches the global IKeyboardHelper instance
        /// and calls HideKeyboard on it.
        /// </summary>
        private void BaroMenuSayfasi_IsPresentedChanged(object sender, EventArgs e)
        {
            var service = DependencyService.Get<IKeyboardHelper>(DependencyFetchTarget.GlobalInstance);
            service.HideKeyboard();
        }
    }
}
