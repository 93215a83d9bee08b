/*
 * A Xamarin.Forms view that gathers inputs for the DavaHarci calculation: a money entry, four
 * count pickers, a MAHKEME picker and two switches. HesaplaClick turns them into a
 * DavaHarciveGiderAvansiAramaInfo, rejects a missing court or a zero value with a warning popup,
 * and otherwise sends the request to HesaplamaAraclariManager.DavaHarciHesaplama. A successful
 * result opens DavaHarciSonucPage, and a failed one shows its message in a popup. Focus moves
 * between fields by control name, either through Siradaki from a completed entry or from a "pcker"
 * message.
 */
using RALLAVIO.Elements;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BaroApp.Entities;
using RALLAVIO.DevicesManager.RallavioCore;
using RALLAVIO.DevicesManager.Manager;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using BaroApp.Enums;

namespace BaroApp.Views.Hesaplama
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DavaHarciView : ContentView
	{
        public DavaHarciView ()
		{
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, " ");
            InitializeComponent ();

            // The message payload is the name of the control to focus next, so any sender of
            // "pcker" can drive the same focus chain as the entries.
            MessagingCenter.Subscribe<RallavioMessagingCenter, string>(this, "pcker", (s, o) =>
            {
                Siradaki(o);
            });

            // Sizes scale with the screen values in App.ekranAyarlari; with EkranEn = 400 each
            // button frame is 172 wide.
            frmHesapla.WidthRequest = App.ekranAyarlari.EkranEn * 0.43;
            frmTemizle.WidthRequest = App.ekranAyarlari.EkranEn * 0.43;

            frmHesapla.HeightRequest = App.ekranAyarlari.EkranBoy * 0.066;
            frmTemizle.HeightRequest = App.ekranAyarlari.EkranBoy * 0.066;

            entryAvukat.HeightRequest = App.ekranAyarlari.EkranBoy * 0.066;
            entryBilirKisi.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryDeger.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryTanik.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryTaraf.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;

            pckMahkemeTuru.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;

            // For the BilirKisi and Avukat pickers, the item index equals the count, which
            // HesaplaClick relies on when it sends SelectedIndex directly.
            entryBilirKisi.Items.Add("0");
            entryBilirKisi.Items.Add("1");
            entryBilirKisi.Items.Add("2");
            entryBilirKisi.Items.Add("3");
            entryBilirKisi.Items.Add("4");
            entryBilirKisi.Items.Add("5");
            entryBilirKisi.Items.Add("6");
            entryBilirKisi.Items.Add("7");
            entryBilirKisi.Items.Add("8");
            entryBilirKisi.Items.Add("9");
            entryBilirKisi.Items.Add("10");

            // Taraf starts at "1", so HesaplaClick adds one to the index: index 2 gives 3 parties.
            entryTaraf.Items.Add("1");
            entryTaraf.Items.Add("2");
            entryTaraf.Items.Add("3");
            entryTaraf.Items.Add("4");
            entryTaraf.Items.Add("5");
            entryTaraf.Items.Add("6");
            entryTaraf.Items.Add("7");
            entryTaraf.Items.Add("8");
            entryTaraf.Items.Add("9");
            entryTaraf.Items.Add("10");

            entryAvukat.Items.Add("0");
            entryAvukat.Items.Add("1");
            entryAvukat.Items.Add("2");
            entryAvukat.Items.Add("3");
            entryAvukat.Items.Add("4");
            entryAvukat.Items.Add("5");
            entryAvukat.Items.Add("6");
            entryAvukat.Items.Add("7");
            entryAvukat.Items.Add("8");
            entryAvukat.Items.Add("9");
            entryAvukat.Items.Add("10");

            // "Belli Değil" takes index 0 and shifts every number up by one, so HesaplaClick
            // subtracts one: index 3 gives 2 witnesses and "Belli Değil" gives -1.
            entryTanik.Items.Add("Belli Değil");
            entryTanik.Items.Add("0");
            entryTanik.Items.Add("1");
            entryTanik.Items.Add("2");
            entryTanik.Items.Add("3");
            entryTanik.Items.Add("4");
            entryTanik.Items.Add("5");
            entryTanik.Items.Add("6");
            entryTanik.Items.Add("7");
            entryTanik.Items.Add("8");
            entryTanik.Items.Add("9");
            entryTanik.Items.Add("10");

            scrool.HeightRequest = App.ekranAyarlari.EkranBoy*0.82;
        }
        private async void HesaplaClick(object sender, EventArgs e)
        {            
            string Dava_Degeri = entryDeger.Text;
            // Drops the last three characters, the " TL" suffix that the cleared text "0,00 TL"
            // also carries: "1.250,00 TL" becomes "1.250,00". Convert.ToDecimal then parses it
            // with the current culture's separators.
            Dava_Degeri = Dava_Degeri.Substring(0, Dava_Degeri.Length - 3);

            DavaHarciveGiderAvansiAramaInfo info = new DavaHarciveGiderAvansiAramaInfo
            {
                MAHKEME_ID = pckMahkemeTuru.SelectedIndex,
                DAVA_DEGERI = Convert.ToDecimal(Dava_Degeri),
                HesaplamaTipi = 5,
                BILIRKISI_SAYISI = Convert.ToInt32(entryBilirKisi.SelectedIndex),
                TARAF_SAYISI = Convert.ToInt32(entryTaraf.SelectedIndex + 1),
                AVUKAT_SAYISI = Convert.ToInt32(entryAvukat.SelectedIndex),
                TANIK_SAYISI = Convert.ToInt32(entryTanik.SelectedIndex - 1)
            };

            // An unpicked picker has SelectedIndex -1, and for these two counts that is sent as
            // zero.
            if (info.BILIRKISI_SAYISI == -1)
                info.BILIRKISI_SAYISI = 0;

            if (info.AVUKAT_SAYISI == -1)
                info.AVUKAT_SAYISI = 0;

            // An unpicked witness picker gives -1 - 1 = -2 and is sent as zero; "Belli Değil"
            // stays -1. An unpicked party picker gives 0 and is sent as the first choice, 1.
            if (info.TANIK_SAYISI == -2)
                info.TANIK_SAYISI = 0;

            if (info.TARAF_SAYISI == 0)
                info.TARAF_SAYISI = 1;

            // The switches are copied as plain booleans; both are false after TemizleClick.
            if (swcMaktu.IsToggled)
                info.MAKTU_HARC = true;
            else
                info.MAKTU_HARC = false;

            if (swcKesif.IsToggled)
                info.KESIF = true;
            else
                info.KESIF = false;

            //	HesaplamaTipi = 5 --> Dava

            string mesaj = "";

            // The message names whatever is missing: a missing court alone gives "Mahkeme seçimi
            // yapınız.", and a zero value alone gives " Dava Değeri seçimi yapınız." with a
            // leading space.
            if (info.MAHKEME_ID == -1 || info.DAVA_DEGERI == 0)
            {
                if(info.MAHKEME_ID == -1 && info.DAVA_DEGERI == 0)
                    mesaj = "Mahkeme ve Dava Değeri";
                else
                {
                    if (info.MAHKEME_ID == -1)
                        mesaj = "Mahkeme";

                    if (info.DAVA_DEGERI == 0)
                        mesaj += " Dava Değeri";
                }                

                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(mesaj + " seçimi yapınız.", EIslemSonucSimgesi.Uyari, false), true);
            }
            else
            {
                // The loading popup is shown before the awaited call and hidden after it returns,
                // so it covers the whole request.
                await App.LoadingPopupGosterAsync();
                var result = await HesaplamaAraclariManager.DavaHarciHesaplama(info);
                await App.LoadingPopupGizleAsync();

                // basariDurumu picks the path; the court index is passed on with the result to the
                // result page.
                if (result.basariDurumu)
                    await Navigation.PushAsync(new DavaHarciSonucPage(result, info.MAHKEME_ID));
                else
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(result.mesaj, EIslemSonucSimgesi.Basarisiz, false), true);
            }
        }
        /// <summary>
        /// Resets every input to the unpicked or zero state that HesaplaClick treats as missing or
        /// defaults, so pressing Hesapla right after this shows the court-and-value warning.
        /// </summary>
        private void TemizleClick(object sender, EventArgs e)
        {
            entryAvukat.SelectedItem = null;
            entryBilirKisi.SelectedItem = null;
            // Setting Text raises TextChanged, so the formatter runs on this value too.
            entryDeger.Text = "0,00 TL";
            entryTanik.SelectedItem = null;
            entryTaraf.SelectedItem = null;
            pckMahkemeTuru.SelectedItem = null;
            swcKesif.IsToggled = false;
            swcMaktu.IsToggled = false;
        }
        private void EntryDeger_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Writing Text here raises TextChanged again, so the loop relies on ParaFormati
            // returning the same text when it is given already formatted text.
            entryDeger.Text = RALLAVIO.DevicesManager.Manager.ParaFormat.ParaFormati(entryDeger.Text);
        }
        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            // Only entries whose return parameter is "ileri" move focus to the control named in
            // their rallavioCommand.
            if ((sender as LoginPageEntry)?.ReturnCommandParameter?.ToString() == "ileri")
                Siradaki((sender as LoginPageEntry)?.rallavioCommand?.ToString());
        }
        /// <summary>
        /// Focuses the control whose name matches param; any other name, including null, does
        /// nothing.
        /// </summary>
        private void Siradaki(string param)
        {
            switch (param)
            {
                case "entryDeger":
                    entryDeger.Focus();
                    break;

                case "entryBilirKisi":
                    entryBilirKisi.Focus();
                    break;

                case "entryTaraf":
                    entryTaraf.Focus();
                    break;

                case "entryAvukat":
                    entryAvukat.Focus();
                    break;

                case "entryTanik":
                    entryTanik.Focus();
                    break;
            }
        }
    }
}
