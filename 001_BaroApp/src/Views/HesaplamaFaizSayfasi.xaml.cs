/*
 * Shows an interest calculator page that computes interest on an amount between two dates. The
 * constructor loads the interest types from HesaplamaAraclariManager into the picker and into a
 * name-to-id dictionary. Picking a type while an amount is entered enables the button and stores
 * that type's id. The button sends the dates, amount and id to the manager, then shows the
 * returned interest and the amount plus interest.
 */
using BaroApp.Elements;
using BaroApp.Entities;
using BaroApp.Managers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HesaplamaFaizSayfasi : ContentPage
	{
        #region VARIABLES

        List<string> pckrFaizListesi;

        /// <summary>
        /// Maps each picker label to its interest id, and Add throws if the loaded list repeats a
        /// name.
        /// </summary>
        Dictionary<string, int> faizDictionary = new Dictionary<string, int>();

        /// <summary>
        /// Stays -1 until a type is picked while the amount is non-blank.
        /// </summary>
        int pckrFaizTipiDegeri = -1;

        #endregion

        public HesaplamaFaizSayfasi ()
		{
			InitializeComponent ();

            dpFaizBaslangicTarihi.Format = "dd/MM/yyyy";
            dpFaizBitisTarihi.Format = "dd/MM/yyyy";

            // The call is not awaited, so the picker fills only after the constructor has
            // returned.
            FaizListesiGetir();

            btnFaizHesapla.IsEnabled = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.HesaplamaAraclari);

        }

        #region EVENTS

        async void FaizListesiGetir()
        {

            pckrFaizListesi = new List<string>();

            FaizHesapGetirAramaInfo faizHesapGetirAramaInfo = new FaizHesapGetirAramaInfo()
            {
                OZEL_FAIZ = false
            };

            var faizListesi = await HesaplamaAraclariManager.FaizListesiGetir(faizHesapGetirAramaInfo);

            foreach (var item in faizListesi)
            {

                pckrFaizListesi.Add(item.FAIZ_ADI);
                faizDictionary.Add(item.FAIZ_ADI, item.FAIZ_ID);
            }

            pckrFaizTipi.ItemsSource = pckrFaizListesi;

        }

        private void pckrFaizTipi_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The button's enabled state is decided here alone, from the amount text at the moment
            // the picker selection changes.
            if(!string.IsNullOrWhiteSpace(entUcret.Text) && pckrFaizTipi.SelectedIndex >= 0)
            {
                btnFaizHesapla.IsEnabled = true;

                var secilenFaizTipi = pckrFaizTipi.SelectedItem;

                if (faizDictionary.ContainsKey(secilenFaizTipi.ToString()) == true)
                {
                    pckrFaizTipiDegeri = faizDictionary[secilenFaizTipi.ToString()];
                }
            }
            else
            {
                btnFaizHesapla.IsEnabled = false;
            }

        }

        async private void btnFaizHesapla_Clicked(object sender, EventArgs e)
        {

            // The dates are sent month first, while the pickers display them day first.
            FaizHesapAramaInfo faizAramaInfo = new FaizHesapAramaInfo
            {
                FAIZ_BASLANGIC_TARIHI = dpFaizBaslangicTarihi.Date.ToString("MM/dd/yyyy"),
                FAIZ_BITIS_TARIHI = dpFaizBitisTarihi.Date.ToString("MM/dd/yyyy"),
                ASIL_ALACAK = Convert.ToDecimal(entUcret.Text),
                FAIZ_ID = pckrFaizTipiDegeri,
                HesaplamaTipi = 2
            };

            var result = await HesaplamaAraclariManager.FaizHesaplama(faizAramaInfo);


            // The format "0.##" drops trailing zeros, so 12.50 shows as "12.5" and 100 shows as
            // "100".
            lblFaizTutari.Text = Convert.ToDecimal(result.GeriDonusDeger).ToString("0.##") + " TL";
            // The total adds the entered amount to the returned interest, so an interest of 12.5
            // on 1000 shows "1012.5 TL".
            lblTutari.Text = (Convert.ToDecimal(result.GeriDonusDeger) + faizAramaInfo.ASIL_ALACAK).ToString("0.##") + " TL";
        }

        #endregion 
    }
}
