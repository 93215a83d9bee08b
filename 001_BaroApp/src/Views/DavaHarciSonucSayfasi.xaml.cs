/*
 * Shows the results of a court fee and expense advance calculation on a Xamarin.Forms page. The
 * constructor that takes an info object and a court id fills each result label with an amount
 * formatted as TL text, and turns the id into a court-type name. Each time the page appears, it
 * tells the master menu page that the calculation tools item is active.
 */
using System;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DavaHarciSonucSayfasi : ContentPage
    {
        /// <summary>
        /// Only loads the XAML, so every result label keeps the text defined there.
        /// </summary>
        public DavaHarciSonucSayfasi()
        {
            InitializeComponent();

        } 

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so the menu state is set again when
            // the user comes back to this page.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
        } 

        public DavaHarciSonucSayfasi(DavaHarciveGiderAvansiInfo info, int MAHKEME_ID)
        {
            // Must run before the assignments below, because the named labels only exist once the
            // XAML is loaded.
            InitializeComponent();

            #region harç gider doldurma

            // "0.##" rounds to at most two decimals and drops trailing zeros, e.g. 1234.567 gives
            // "1234.57", 12.50 gives "12.5" and zero gives "0". The decimal separator follows the
            // current culture.
            ToplamHarcSonuc.Text = Convert.ToDecimal(info.TOPLAM_HARC).ToString("0.##") + " TL";
            // Every amount uses the same format as the total fee above, so they all round and show
            // decimals the same way.
            BasvuruHarciSonuc.Text = Convert.ToDecimal(info.BASVURU_HARCI).ToString("0.##") + " TL";
            PesinHarcSonuc.Text = Convert.ToDecimal(info.PESIN_HARC).ToString("0.##") + " TL";
            VekaletSuretHarciSonuc.Text = Convert.ToDecimal(info.VEKALET_SURET_HARCI).ToString("0.##") + " TL";
            ToplamGiderSonuc.Text = Convert.ToDecimal(info.TOPLAM_GIDER).ToString("0.##") + " TL";
            TebligatGideriSonuc.Text = Convert.ToDecimal(info.TEBLIGAT_GIDERI).ToString("0.##") + " TL";
            BilirkisiUcretiSonuc.Text = Convert.ToDecimal(info.BILIR_KISI_UCRETI).ToString("0.##") + " TL";
            TanikGideriSonuc.Text = Convert.ToDecimal(info.TANIK_GIDERI).ToString("0.##") + " TL";
            DosyaGideriSonuc.Text = Convert.ToDecimal(info.DOSYA_GIDERI).ToString("0.##") + " TL";
            KesifGideriSonuc.Text = Convert.ToDecimal(info.KESIF_GIDERI).ToString("0.##") + " TL";
            DigerIsSonuc.Text = Convert.ToDecimal(info.DIGER_IS).ToString("0.##") + " TL";
            // The grand total is read from info as given, not added up here from the fee and
            // expense lines.
            ToplamSonuc.Text = Convert.ToDecimal(info.TOPLAM_DAVA_HARCI).ToString("0.##") + " TL";
            DavaDegeriSonuc.Text = Convert.ToDecimal(info.DAVA_DEGERI).ToString("0.##") + " TL";
            // Only ids 1 through 9 set a name. Any other id leaves the court-type label with its
            // XAML text.
            switch (MAHKEME_ID)
            {
                case 1:
                    MahkemeTuruSonuc.Text = "SULH HUKUK MAHKEMESİ";
                    break;
                case 2:
                    MahkemeTuruSonuc.Text = "İCRA HUKUK MAHKEMESİ";
                    break;
                case 3:
                    MahkemeTuruSonuc.Text = "ASLİYE HUKUK MAHKEMESİ";
                    break;
                case 4:
                    MahkemeTuruSonuc.Text = "AİLE MAHKEMESİ";
                    break;
                case 5:
                    MahkemeTuruSonuc.Text = "İŞ MAHKEMESİ";
                    break;
                case 6:
                    MahkemeTuruSonuc.Text = "KADASTRO MAHKEMESİ";
                    break;
                case 7:
                    MahkemeTuruSonuc.Text = "TÜKETİCİ MAHKEMESİ";
                    break;
                case 8:
                    MahkemeTuruSonuc.Text = "FİKRİ VE SİNAİ HK MAHKEMESİ";
                    break;
                case 9:
                    MahkemeTuruSonuc.Text = "TİCARET MAHKEMESİ";
                    break;
            }
            #endregion
        }
    }
}
