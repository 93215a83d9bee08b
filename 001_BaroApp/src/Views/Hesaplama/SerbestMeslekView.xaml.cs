/*
 * Collects an amount and a picker choice, sends them to
 * HesaplamaAraclariManager.SerbestMeslekMakbuzuHesaplama, and shows the returned figures in two
 * groups of labels (Tuzel and Sahis). The constructor sizes controls from App.ekranAyarlari and
 * fills the picker. EntryUcret_TextChanged reformats the amount as it is typed, and HesaplaClick
 * strips that formatting back off before converting it. Exceptions and unsuccessful results are
 * shown in an IslemSonucPopup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RALLAVIO.Elements;
using Rg.Plugins.Popup.Services;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using BaroApp.Entities;
using Xamarin.Essentials;

namespace BaroApp.Views.Hesaplama
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SerbestMeslekView : ContentView
    {
        public SerbestMeslekView()
        {
            NavigationPage.SetBackButtonTitle(this, " ");
            InitializeComponent();

            // Sizes are fractions of the screen dimensions, so with EkranBoy 800 the page stack
            // asks for 656 and each input row for 56.
            stkSayfa.HeightRequest = App.ekranAyarlari.EkranBoy * 0.82;

            frmHesapla.WidthRequest = App.ekranAyarlari.EkranEn * 0.43;
            frmHesapla.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryUcret.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryAracTipi.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;

            stkList.HeightRequest = App.ekranAyarlari.EkranBoy * 0.55;
            // The order of these items matters: HesaplaClick sends SelectedIndex + 1, so the first
            // item sends 1 and the fourth sends 4.
            entryAracTipi.Items.Add("KDV ve Stopaj Dahil");
            entryAracTipi.Items.Add("KDV ve Stopaj Hariç");
            entryAracTipi.Items.Add("KDV Dahil Stopaj Hariç");
            entryAracTipi.Items.Add("KDV Hariç Stopaj Dahil");
            DependencyService.Get<global::RALLAVIO.Help.IKeyboardHelper>().HideKeyboard();
        }

        #region Buttons

        async void HesaplaClick(object sender, EventArgs e)
        {
            // With no picker selection, a warning popup is shown and no calculation request is
            // made.
            if (entryAracTipi.SelectedItem != null)
            {
                // Declared outside the try so it can be read afterwards; the catch returns, so it
                // is always assigned when the code below runs.
                SerbestMeslekMakbuzuInfo SerbestMeslekMakbuzuSonuc;
                try
                {
                    string ucret = entryUcret.Text;
                    // Drops the last three characters, assuming the formatter leaves a " TL" suffix,
                    // so "1.250,00 TL" becomes "1.250,00" before conversion. Text without that
                    // suffix, or shorter than three characters, ends in the catch below.
                    ucret = ucret.Substring(0, ucret.Length - 3);

                    // Convert.ToDecimal(string) parses with the current culture, so "1.250,00"
                    // gives 1250.00 only where the comma is the decimal separator. HesaplamaTipi
                    // is the same constant on every request.
                    SerbestMeslekMakbuzuAramaInfo GonderilenDeger = new SerbestMeslekMakbuzuAramaInfo()
                    {
                        UCRET = Convert.ToDecimal(ucret),
                        HESAP_ARAC_TIPI = entryAracTipi.SelectedIndex + 1,
                        HesaplamaTipi = 4
                    };

                    // The loading popup appears only after parsing succeeds; the catch still calls
                    // the hide method, including when the parse failed and nothing was shown.
                    await App.LoadingPopupGosterAsync();
                    SerbestMeslekMakbuzuSonuc = await HesaplamaAraclariManager.SerbestMeslekMakbuzuHesaplama(GonderilenDeger);
                    await App.LoadingPopupGizleAsync();
                }
                catch (Exception ex)
                {
                    await App.LoadingPopupGizleAsync();
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
                    return;
                }

                // Labels change only on success; on failure the server message is shown and the
                // labels keep their previous values.
                if (SerbestMeslekMakbuzuSonuc.basariDurumu == true)
                {
                    // decimal.Round with two places uses midpoint-to-even rounding, so 12.345
                    // shows as "12.34 TL" and 12.355 as "12.36 TL".
                    lblTuzelStopaj20.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.TUZEL_STOPAJ), 2) + " TL";
                    lblTuzelNetUcret.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.TUZEL_ALINAN_NET_UCRET), 2) + " TL";
                    lblTuzelBrut18Kdv.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.TUZEL_BRUT_KDV), 2) + " TL";
                    lblTuzelBrutKdvHaric.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.TUZEL_BRUT), 2) + " TL";
                    lblTuzelToplamAlinan.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.TUZEL_TOPLAM_ALINAN), 2) + " TL";

                    // The GERCEK_ result fields fill the lblSahis labels.
                    lblSahisNetUcret.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.GERCEK_ALINAN_NET_UCRET), 2) + " TL";
                    lblSahisBrut18Kdv.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.GERCEK_BRUT_KDV), 2) + " TL";
                    lblSahisStopaj20.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.GERCEK_STOPAJ), 2) + " TL";
                    lblSahisBrutKdvHaric.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.GERCEK_BRUT), 2) + " TL";
                    lblSahisToplamAlinan.Text = decimal.Round(Convert.ToDecimal(SerbestMeslekMakbuzuSonuc.GERCEK_TOPLAM_ALINAN), 2) + " TL";
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(SerbestMeslekMakbuzuSonuc.mesaj, EIslemSonucSimgesi.Basarisiz, false), true);
                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Lütfen Hesap Araç Tipini Seçiniz", EIslemSonucSimgesi.Uyari, false), true);
            }
        }

        #endregion

        #region Icon Clicks
        private void ImagePickerRehberdenKisiEkleIconClick_Tapped(object sender, EventArgs e)
        {

        }

        private void ImagePickerRehberdenKisiEkleOkClick_Tapped(object sender, EventArgs e)
        {

        }

        #endregion

        #region Text Changed

        private void EntryUcret_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text raises this event again with the formatted value; the repetition
            // stops once ParaFormati returns text identical to what it was given, because
            // assigning an unchanged value raises no event.
            entryUcret.Text = RALLAVIO.DevicesManager.Manager.ParaFormat.ParaFormati(entryUcret.Text);
        }

        #endregion

        #region Controls
        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            // Only entries whose return parameter is "ileri" move focus onward, to the control
            // named in rallavioCommand.
            if ((sender as LoginPageEntry)?.ReturnCommandParameter?.ToString() == "ileri")
            {
                Siradaki((sender as LoginPageEntry)?.rallavioCommand?.ToString());
            }
        }

        /// <summary>
        /// Maps a control name to a focus change; only "entryAracTipi" is handled, and any other
        /// name, including null, does nothing.
        /// </summary>
        private void Siradaki(string param)
        {

            switch (param)
            {
                case "entryAracTipi":
                    entryAracTipi.Focus();
                    break;
            }

        }
        #endregion
    }
}
