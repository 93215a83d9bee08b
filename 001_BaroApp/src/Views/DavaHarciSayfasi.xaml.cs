/*
 * Collects court-fee inputs from pickers, a text entry and two toggles, turns them into a search
 * object, and asks HesaplamaAraclariManager to compute the fee. Picker positions are mapped to
 * counts, and the "no selection" results are normalised to defaults. The court and the claim value
 * are required before any request is made. On success the result and the court id go to
 * DavaHarciSonucSayfasi; otherwise the returned message is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BaroApp.Elements;
using BaroApp.Enums;
using System.Net.Http;
using HtmlAgilityPack;
using BaroApp.Entities;
using BaroApp.Managers;
using Newtonsoft.Json;

namespace BaroApp.Views
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DavaHarciSayfasi : ContentPage
    {
		public DavaHarciSayfasi ()
		{
			InitializeComponent ();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs every time the page is shown, unlike the constructor, so the menu
            // check for the calculation-tools entry repeats on each return to this page.
            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.HesaplamaAraclari);         
        }

        /// <summary>
        /// Returns early after the missing-field alert, so the manager is only called once both the
        /// court and the claim value are set.
        /// </summary>
        private async void DavaHarciHesapla(object sender, EventArgs e)
        {
            // Each value comes from the picker's list position, and no selection gives index -1.
            // So no court becomes 0, "Belli Değil" for witnesses becomes -1, and party count
            // starts at 1; an unpicked party count is set to 1 below.
            DavaHarciveGiderAvansiAramaInfo araInfo = new DavaHarciveGiderAvansiAramaInfo()
            {
                MAHKEME_ID = pckrMahkemeTuru.SelectedIndex + 1,
                DAVA_DEGERI = decimal.TryParse(entDavaDegeri.Text, out decimal davaDegeri) ? davaDegeri : decimal.Zero,
                HesaplamaTipi = 5,
                BILIRKISI_SAYISI = Convert.ToInt32(entBilirkisi.SelectedIndex),
                TARAF_SAYISI = Convert.ToInt32(entTarafSayisi.SelectedIndex + 1),
                AVUKAT_SAYISI = Convert.ToInt32(entAvukatSayisi.SelectedIndex),
                TANIK_SAYISI = Convert.ToInt32(entTanikSayisi.SelectedIndex-1),
            };         

           
            // Unpicked expert and lawyer pickers give -1, which is reset to 0 here.
            if (araInfo.BILIRKISI_SAYISI == -1)
                araInfo.BILIRKISI_SAYISI = 0;

            if (araInfo.AVUKAT_SAYISI == -1)
                araInfo.AVUKAT_SAYISI = 0;

            if (araInfo.TARAF_SAYISI == 0)
                araInfo.TARAF_SAYISI = 1;
           
            // An unpicked witness picker gives -1 - 1 = -2, which is reset to 0, while the first
            // item keeps its -1.
            if (araInfo.TANIK_SAYISI == -2)
                araInfo.TANIK_SAYISI = 0;


            if (MaktuHarc.IsToggled == true)
                araInfo.MAKTU_HARC = true;
            else
                araInfo.MAKTU_HARC = false;

            if (Kesif.IsToggled == true)
                araInfo.KESIF = true;
            else
                araInfo.KESIF = false;


            string eksikListe = "";

            // A court id of 0 means the picker was never used. A zero value covers both a typed 0
            // and text that failed to parse. If only the court is missing, the alert reads
            // "Mahkeme seçimi yapınız."; if only the value is missing, the text starts with a
            // leading space.
            if (araInfo.MAHKEME_ID == 0 || araInfo.DAVA_DEGERI == decimal.Zero)
            {
                if (araInfo.MAHKEME_ID == 0 && araInfo.DAVA_DEGERI == decimal.Zero)
                    eksikListe = "Mahkeme ve Dava Değeri";
                else
                {
                    if (araInfo.MAHKEME_ID == 0)
                        eksikListe = "Mahkeme";
                    if (araInfo.DAVA_DEGERI == decimal.Zero)
                        eksikListe += " Dava Değeri";
                }

                await DisplayAlert("Dikkat!", $"{eksikListe} seçimi yapınız.", "tamam");
                return;
            }


            // On failure the manager's message is shown and the user stays on this page to correct
            // the inputs.
            DavaHarciveGiderAvansiInfo resultInfo = await HesaplamaAraclariManager.DavaHarciHesaplama(araInfo);
            if (resultInfo.basariDurumu == true)
                await Navigation.PushAsync(new DavaHarciSonucSayfasi(resultInfo, araInfo.MAHKEME_ID));
            else
                await DisplayAlert("Dikket!", resultInfo.mesaj, "tamam");
        }
        
    }
}
