/*
 * Calculation page: the button stays disabled until the amount entry holds non-blank text, then a
 * click sends that amount with calculation type 1 to the manager and shows the returned value as a
 * TL label. Each time the page appears it also runs the menu's active-state check for the
 * calculation tools entry.
 */
using BaroApp.Elements;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Menu;
using HtmlAgilityPack;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HesaplamaVekaletSayfasi : ContentPage
    {
        public HesaplamaVekaletSayfasi()
        {
            InitializeComponent();
            // The entry starts empty, so the button starts disabled; entUcret_TextChanged enables
            // it.
            btnVekaletHesapla.IsEnabled = false;
        }

        private async void btnVekaletHesapla_Clicked(object sender, EventArgs e)
        {
            IslemSonuc islemSonuc = await HesaplamaAraclariManager.VekaletHesaplama(new VekaletAramaInfo { TakipTutari = Convert.ToDecimal(entUcret.Text), HesaplamaTipi = 1 });

            // The "0.##" format keeps at most two decimals and drops trailing zeros, so 1500.50
            // shows as "1500.5 TL" and zero as "0 TL".
            lblVekaletUcreti.Text = Convert.ToDecimal(islemSonuc.GeriDonusDeger).ToString("0.##") + " TL";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);
        }

        private void entUcret_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Whitespace-only text counts as empty, so typing "  " keeps the button disabled.
            if (!string.IsNullOrWhiteSpace(entUcret.Text))
            {
                btnVekaletHesapla.IsEnabled = true;
            }
            else
            {
                btnVekaletHesapla.IsEnabled = false;
            }
        }
    }
}
