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
        /// Leaves every result label blank.
        /// </summary>
        public DavaHarciSonucSayfasi()
        {
            InitializeComponent();

        } 

        /// <summary>
        /// Runs on every appearance, including when navigating back to this page, so the
        /// calculation-tools menu entry is marked active again each time.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
        } 

        public DavaHarciSonucSayfasi(DavaHarciveGiderAvansiInfo info, int MAHKEME_ID)
        {
            // InitializeComponent must run first: it creates the named labels, which are null
            // before it and would throw on the assignments below.
            InitializeComponent();

            #region harç gider doldurma

            // "#.##" rounds to at most two decimals and drops trailing zeros, e.g. 1234.567 gives
            // "1234.57" and 12.50 gives "12.5". The decimal separator follows the current culture.
            ToplamHarcSonuc.Text = Convert.ToDecimal(info.TOPLAM_HARC).ToString("#.##") + " TL";
            BasvuruHarciSonuc.Text = Convert.ToDecimal(info.BASVURU_HARCI).ToString("#.##") + " TL";
            PesinHarcSonuc.Text = Convert.ToDecimal(info.PESIN_HARC).ToString("#.##") + " TL";
            VekaletSuretHarciSonuc.Text = Convert.ToDecimal(info.VEKALET_SURET_HARCI).ToString("#.##") + " TL";
            ToplamGiderSonuc.Text = Convert.ToDecimal(info.TOPLAM_GIDER).ToString("#.##") + " TL";
            TebligatGideriSonuc.Text = Convert.ToDecimal(info.TEBLIGAT_GIDERI).ToString("#.##") + " TL";
            BilirkisiUcretiSonuc.Text = Convert.ToDecimal(info.BILIR_KISI_UCRETI).ToString("#.##") + " TL";
            TanikGideriSonuc.Text = Convert.ToDecimal(info.TANIK_GIDERI).ToString("#.##") + " TL";
            DosyaGideriSonuc.Text = Convert.ToDecimal(info.DOSYA_GIDERI).ToString("#.##") + " TL";
            KesifGideriSonuc.Text = Convert.ToDecimal(info.KESIF_GIDERI).ToString("#.##") + " TL";
            DigerIsSonuc.Text = Convert.ToDecimal(info.DIGER_IS).ToString("#.##") + " TL";
            ToplamSonuc.Text = Convert.ToDecimal(info.TOPLAM_DAVA_HARCI).ToString("#.##") + " TL";
            DavaDegeriSonuc.Text = Convert.ToDecimal(info.DAVA_DEGERI).ToString("#.##") + " TL";
            // Only IDs 1 to 9 are mapped. Any other value leaves the court type label blank.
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
