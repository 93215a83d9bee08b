/*
 * Lets the user enter a fee and pick a calculation tool type, then sends both to
 * HesaplamaAraclariManager and fills two groups of labels from the result as amounts ending in
 * "TL". The calculate button starts disabled and is only enabled by btnSerbestMeslek_AktifEt once
 * a fee and a picker choice both exist. OnAppearing updates the menu's active entry.
 */
using System;
using BaroApp.Elements;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HesaplamaSerbestMeslekSayfasi : ContentPage
    {
        public HesaplamaSerbestMeslekSayfasi()
        {
            InitializeComponent();
            // Stays off until btnSerbestMeslek_AktifEt sees both inputs.
            btnSerbestMeslekHesapla.IsEnabled = false;
        }
        async void btnSerbestMeslekHesapla_Clicked(object sender, System.EventArgs e)
        {
            // SelectedIndex is zero-based, so adding one sends 1 for the first picker item, 2 for
            // the second, and so on.
            SerbestMeslekMakbuzuInfo mmSerbest = await HesaplamaAraclariManager.SerbestMeslekMakbuzuHesaplama(new SerbestMeslekMakbuzuAramaInfo
            {
                UCRET = Convert.ToDecimal(entUcret.Text),
                HESAP_ARAC_TIPI = pckrHesapAracTipi.SelectedIndex + 1,
                HesaplamaTipi = 4
            });

            // The "0.##" format keeps the leading zero, so 0.5 shows as "0.5" and zero as "0".
            lblTuzelStopaj20.Text = Convert.ToDecimal(mmSerbest.TUZEL_STOPAJ).ToString("0.##") + " " + "TL";
            lblTuzelNetUcret.Text = Convert.ToDecimal(mmSerbest.TUZEL_ALINAN_NET_UCRET).ToString("0.##") + " " + "TL";
            lblTuzelBrut18Kdv.Text = Convert.ToDecimal(mmSerbest.TUZEL_BRUT_KDV).ToString("0.##") + " " + "TL";
            lblTuzelBrutKdvHaric.Text = Convert.ToDecimal(mmSerbest.TUZEL_BRUT).ToString("0.##") + " " + "TL";
            lblTuzelToplamAlinan.Text = Convert.ToDecimal(mmSerbest.TUZEL_TOPLAM_ALINAN).ToString("0.##") + " " + "TL";

            // The second label group formats the GERCEK_ fields the same way the first formats the
            // TUZEL_ fields.
            lblSahisStopaj20.Text = Convert.ToDecimal(mmSerbest.GERCEK_STOPAJ).ToString("0.##") + " " + "TL";
            lblSahisNetUcret.Text = Convert.ToDecimal(mmSerbest.GERCEK_ALINAN_NET_UCRET).ToString("0.##") + " " + "TL";
            lblSahisBrut18Kdv.Text = Convert.ToDecimal(mmSerbest.GERCEK_BRUT_KDV).ToString("0.##") + " " + "TL";
            lblSahisBrutKdvHaric.Text = Convert.ToDecimal(mmSerbest.GERCEK_BRUT).ToString("0.##") + " " + "TL";
            lblSahisToplamAlinan.Text = Convert.ToDecimal(mmSerbest.GERCEK_TOPLAM_ALINAN).ToString("0.##") + " " + "TL";
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs each time the page is shown, so the menu reflects this page even when it is
            // returned to.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
        }

        private void btnSerbestMeslek_AktifEt(object sender, System.EventArgs e)
        {
            // Whitespace-only text counts as no fee, and SelectedIndex is -1 while nothing is
            // picked, so both inputs are required.
            if (!string.IsNullOrWhiteSpace(entUcret.Text) && pckrHesapAracTipi.SelectedIndex >= 0)
            {
                btnSerbestMeslekHesapla.IsEnabled = true;
            }
            else
            {
                btnSerbestMeslekHesapla.IsEnabled = false;
            }
        }
    }
}
