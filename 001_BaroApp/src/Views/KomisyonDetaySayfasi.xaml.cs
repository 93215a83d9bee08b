/*
 * Shows one commission's detail as HTML. The constructor sizes the web view to the screen, shows
 * the loading popup, then starts getKomisyon without waiting for it. getKomisyon fetches the
 * record by id, puts its TANITIM markup into htmlRender and hides the popup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALLAVIO.Elements;
using BaroApp.Enums;
using BaroApp.Entities;
using BaroApp.Managers;


namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KomisyonDetaySayfasi : RallavioContentPage
    {
        KomisyonInfo komisyonDetay;
        public KomisyonDetaySayfasi(int KOMISYON_ID) : base("#3246ad")
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            this.wvDetay.HeightRequest = App.ekranAyarlari.EkranBoy;
            this.wvDetay.WidthRequest = App.ekranAyarlari.EkranEn;
            App.LoadingPopupGosterAsync();
            // getKomisyon is async void, so the constructor returns before the data arrives, and
            // the popup shown above is hidden only at the end of getKomisyon.
            getKomisyon(KOMISYON_ID);            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Views.Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Komisyonlar);            
        }

        public async void getKomisyon(int KOMISYON_ID)
        {
            KomisyonInfo komisyon = new KomisyonInfo();
            // An id of zero or below skips the request and shows a warning instead. A null result
            // leaves htmlRender unchanged.
            if (KOMISYON_ID > 0)
            {
                komisyon = await KomisyonManager.KomisyonDetay(KOMISYON_ID);
                if (komisyon != null)
                {
                    this.htmlRender.Html = komisyon.TANITIM;
                }
            }
            else
            {
                await DisplayAlert("Uyarı", "Gelmesi gereken veri bulunamadı.", "Tamam");
            }
            // This runs on both branches, so the popup from the constructor is closed either way.
            await App.LoadingPopupGizleAsync();
        }



    }
}
