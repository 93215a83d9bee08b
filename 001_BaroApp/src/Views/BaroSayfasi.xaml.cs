/*
 * Fetches info items when the list page first appears with an empty list, keeps those whose
 * SABIT_BILGI_TUR_ID is in a fixed set, and shows them in listViewBaro. The collection is created
 * and bound in the constructor before any load, so items added later appear through
 * ObservableCollection change notifications. Tapping an item opens a detail page for its type id,
 * titled with its name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BaroApp.Entities;
using BaroApp.Managers;
using RALLAVIO.Elements;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaroSayfasi : RallavioContentPage
    {
        /// <summary>
        /// Filled only by SabitBilgiTurleriGetir; whether it is empty decides if OnAppearing loads.
        /// </summary>
        private ObservableCollection<BaroHakkindaInfo> baroHakkindaListesi;

        public BaroSayfasi() : base("#3246ad")
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, "");
            baroHakkindaListesi = new ObservableCollection<BaroHakkindaInfo>();
            listViewBaro.BindingContext = baroHakkindaListesi;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.Baro);
            // Items are never removed, so coming back from a detail page does not fetch or add
            // them a second time.
            if (!baroHakkindaListesi.Any())
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await SabitBilgiTurleriGetir();
                });
            }
        }

        async Task SabitBilgiTurleriGetir()
        {
            await App.LoadingPopupGosterAsync();
            BaroHakkindaAramaInfo p = new BaroHakkindaAramaInfo();
            p.BARO_ID = 42;
            p.SayfaNo = 1;
            // Only the first page of up to 100 results is requested.
            p.SayfaBasinaKayitSayisi = 100;
            var result = await SabitBilgiManager.SabitBilgiTurGetir(p);
            foreach (var i in result)
            {
                // Items with any other type id are dropped.
                if (i.SABIT_BILGI_TUR_ID == 1
                    || i.SABIT_BILGI_TUR_ID == 2
                    || i.SABIT_BILGI_TUR_ID == 3
                    || i.SABIT_BILGI_TUR_ID == 4
                    || i.SABIT_BILGI_TUR_ID == 5
                    || i.SABIT_BILGI_TUR_ID == 6
                    || i.SABIT_BILGI_TUR_ID == 7
                    || i.SABIT_BILGI_TUR_ID == 29
                    || i.SABIT_BILGI_TUR_ID == 31
                    || i.SABIT_BILGI_TUR_ID == 34
                    )
                {
                    baroHakkindaListesi.Add(i);
                }
            }
            await App.LoadingPopupGizleAsync();
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // If the tap parameter is not a BaroHakkindaInfo, b is null and the tap is ignored.
            BaroHakkindaInfo b = (e as TappedEventArgs).Parameter as BaroHakkindaInfo;
            if (b != null)
            {
                await this.Navigation.PushAsync(new BaroHakkindaDetaySayfasi(b.SABIT_BILGI_TUR_ID) { Title = b.SABIT_BILGI_TUR_ADI }, false);
            }
        }
    }
}
