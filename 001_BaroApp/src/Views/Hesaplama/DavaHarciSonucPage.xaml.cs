/*
 * Displays the results of a court fee and expense advance calculation. The second constructor
 * fills the labels from the passed result object: each amount is formatted the same way, and the
 * court ID is turned into a court name. Each time the page becomes visible, it marks the
 * calculation tools entry as active in the master menu.
 */
using System;
using BaroApp.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BaroApp.Views.Menu;
using BaroApp.Enums;

namespace BaroApp.Views.Hesaplama
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DavaHarciSonucPage : ContentPage
    {
        /// <summary>
        /// Only builds the XAML layout, so every label keeps its XAML-defined text.
        /// </summary>
        public DavaHarciSonucPage()
        {
            InitializeComponent();
        }

        public DavaHarciSonucPage(DavaHarciveGiderAvansiInfo info, int MAHKEME_ID)
        {
            InitializeComponent();

            // decimal.Round uses banker's rounding by default, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36. Trailing zeros are not added, so 12.5 shows as "12.5 TL". ToString
            // follows the current culture's decimal separator.
            ToplamHarcSonuc.Text = decimal.Round(Convert.ToDecimal(info.TOPLAM_HARC),2).ToString() + " TL";
            BasvuruHarciSonuc.Text = decimal.Round(Convert.ToDecimal(info.BASVURU_HARCI), 2).ToString() + " TL";
            PesinHarcSonuc.Text = decimal.Round(Convert.ToDecimal(info.PESIN_HARC), 2).ToString() + " TL";
            VekaletSuretHarciSonuc.Text = decimal.Round(Convert.ToDecimal(info.VEKALET_SURET_HARCI), 2).ToString() + " TL";
            ToplamGiderSonuc.Text = decimal.Round(Convert.ToDecimal(info.TOPLAM_GIDER), 2).ToString() + " TL";
            TebligatGideriSonuc.Text = decimal.Round(Convert.ToDecimal(info.TEBLIGAT_GIDERI), 2).ToString() + " TL";
            BilirkisiUcretiSonuc.Text = decimal.Round(Convert.ToDecimal(info.BILIR_KISI_UCRETI), 2).ToString() + " TL";
            TanikGideriSonuc.Text = decimal.Round(Convert.ToDecimal(info.TANIK_GIDERI), 2).ToString() + " TL";
            DosyaGideriSonuc.Text = decimal.Round(Convert.ToDecimal(info.DOSYA_GIDERI), 2).ToString() + " TL";
            KesifGideriSonuc.Text = decimal.Round(Convert.ToDecimal(info.KESIF_GIDERI), 2).ToString() + " TL";
            DigerIsSonuc.Text = decimal.Round(Convert.ToDecimal(info.DIGER_IS), 2).ToString() + " TL";
            ToplamSonuc.Text = decimal.Round(Convert.ToDecimal(info.TOPLAM_DAVA_HARCI), 2).ToString() + " TL";
            DavaDegeriSonuc.Text = decimal.Round(Convert.ToDecimal(info.DAVA_DEGERI), 2).ToString() + " TL";

            // Only IDs 0 through 8 set a court name. Any other value leaves MahkemeTuruSonuc with
            // its XAML-defined text.
            switch (MAHKEME_ID)
            {
                case 0:
                    MahkemeTuruSonuc.Text = "SULH HUKUK MAHKEMESİ";
                    break;
                case 1:
                    MahkemeTuruSonuc.Text = "İCRA HUKUK MAHKEMESİ";
                    break;
                case 2:
                    MahkemeTuruSonuc.Text = "ASLİYE HUKUK MAHKEMESİ";
                    break;
                case 3:
                    MahkemeTuruSonuc.Text = "AİLE MAHKEMESİ";
                    break;
                case 4:
                    MahkemeTuruSonuc.Text = "İŞ MAHKEMESİ";
                    break;
                case 5:
                    MahkemeTuruSonuc.Text = "KADASTRO MAHKEMESİ";
                    break;
                case 6:
                    MahkemeTuruSonuc.Text = "TÜKETİCİ MAHKEMESİ";
                    break;
                case 7:
                    MahkemeTuruSonuc.Text = "FİKRİ VE SİNAİ HK MAHKEMESİ";
                    break;
                case 8:
                    MahkemeTuruSonuc.Text = "TİCARET MAHKEMESİ";
                    break;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including returning to this page, so the menu highlight
            // follows the visible page.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
        }
    }
}
