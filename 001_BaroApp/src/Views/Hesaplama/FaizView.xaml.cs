/*
 * Lets a user enter a principal amount, pick an interest type and a date range, and shows the
 * computed interest and the total. The constructor sizes the controls from the screen dimensions
 * and starts loading the interest types into the entryFaiz picker. Choosing an item stores its
 * FAIZ_ID, which HesaplaClick needs before it sends the request through HesaplamaAraclariManager.
 * The "pcker" message and the Completed handler both pass a field name to Siradaki, which moves
 * focus along the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALLAVIO.DevicesManager.Manager;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using HtmlAgilityPack;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Hesaplama
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaizView : ContentView
    {
        List<string> pckrFaizListesi;

        /// <summary>
        /// -1 means no interest type has been chosen yet, and HesaplaClick refuses to calculate
        /// while it holds that value.
        /// </summary>
        int pckrFaizTipiDegeri = -1;
        List<FaizHesapInfo> faizListesi = new List<FaizHesapInfo>();
        public FaizView()
        {
            NavigationPage.SetBackButtonTitle(this, " ");
            InitializeComponent();
            // Each string received on "pcker" is treated as the name of the field to focus next.
            MessagingCenter.Subscribe<RALLAVIO.DevicesManager.RallavioCore.RallavioMessagingCenter, string>(this, "pcker", (s, o) => { Siradaki(o); });
            stkSayfa.VerticalOptions = LayoutOptions.FillAndExpand;
            
            // Sizes are fractions of the screen, so on a screen 400 units wide the button requests
            // 172.
            frmHesapla.WidthRequest = App.ekranAyarlari.EkranEn*0.43;
            frmHesapla.HeightRequest = App.ekranAyarlari.EkranBoy * 0.066;
            entryAlacak.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            entryFaiz.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            pckDateBaslangic.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            pckDateBitis.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
             stkList.HeightRequest = App.ekranAyarlari.EkranBoy * 0.14;
            FaizListesiGetir();
            DependencyService.Get<RALLAVIO.Help.IKeyboardHelper>().HideKeyboard();
        }

        /// <summary>
        /// The method is async void, so the constructor does not wait for it, and the picker stays
        /// empty until the request returns.
        /// </summary>
        async void FaizListesiGetir()
        {
            try
            {
                pckrFaizListesi = new List<string>();
                // OZEL_FAIZ = false requests only the non-special interest types.
                FaizHesapGetirAramaInfo listeArama = new FaizHesapGetirAramaInfo
                {
                    OZEL_FAIZ = false
                };
                await App.LoadingPopupGosterAsync();
                var faizTipiListesi = await HesaplamaAraclariManager.FaizListesiGetir(listeArama);
                // If the request throws, the catch hides the loading popup and shows the error.
                await App.LoadingPopupGizleAsync();
                faizListesi = faizTipiListesi.ToList();
                entryFaiz.ItemsSource = faizListesi;

            }
            catch (Exception ex)
            {
                await App.LoadingPopupGizleAsync();
                await PopupNavigation.Instance.PushAsync(page: new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), animate: true);
            }

        }
        async void HesaplaClick(System.Object sender, System.EventArgs e)
        {
            if (pckrFaizTipiDegeri!=-1)
            {
                string asilAlacak= entryAlacak.Text;
                // Drops the last three characters of the formatted amount before Convert.ToDecimal
                // parses the rest with the current culture.
                asilAlacak=asilAlacak.Substring(0, asilAlacak.Length-3);
                FaizHesapAramaInfo faizAramaInfo = new FaizHesapAramaInfo
                {
                    FAIZ_BASLANGIC_TARIHI = pckDateBaslangic.Date.ToString("MM/dd/yyyy"),
                    FAIZ_BITIS_TARIHI = pckDateBitis.Date.ToString("MM/dd/yyyy"),
                    ASIL_ALACAK = Convert.ToDecimal(asilAlacak),
                    FAIZ_ID = pckrFaizTipiDegeri,
                    HesaplamaTipi = 2
                };
                await App.LoadingPopupGosterAsync();
                IslemSonuc hesaplaMaSonucu = await HesaplamaAraclariManager.FaizHesaplama(faizAramaInfo);
                await App.LoadingPopupGizleAsync();
                if (hesaplaMaSonucu.basariDurumu)
                {
                    // Decimal.Round rounds midpoints to even, so a returned value of 12.345 is
                    // shown as 12.34 TL.
                    lblFaizTutari.Text = Decimal.Round(Convert.ToDecimal(hesaplaMaSonucu.GeriDonusDeger),2).ToString()+" TL";
                    // The total is the interest plus the parsed principal, rounded after adding,
                    // so 12.345 plus 1000 is shown as 1012.34 TL.
                    lblTutari.Text = Decimal.Round(Convert.ToDecimal(hesaplaMaSonucu.GeriDonusDeger)+ faizAramaInfo.ASIL_ALACAK, 2).ToString() + " TL";
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(page: new IslemSonucPopup(hesaplaMaSonucu.mesaj, EIslemSonucSimgesi.Basarisiz, false), animate: true);
                }
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(page: new IslemSonucPopup("Lütfen Faiz Tipini Seçiniz", EIslemSonucSimgesi.Uyari, false), animate: true);
            }

        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }

        private void EntryFaiz_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = sender as RALLAVIO.Elements.CustomPicker;

            var selectedFaiz = (FaizHesapInfo)picker.SelectedItem;
            // If the selection is cleared, the last chosen FAIZ_ID is kept.
            if (selectedFaiz != null)
            {
                pckrFaizTipiDegeri = selectedFaiz.FAIZ_ID;
            }
        }

        private void EntryAlacak_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text raises TextChanged again, and the loop stops once the formatter
            // returns the same text, because an unchanged value raises no event.
            entryAlacak.Text = ParaFormat.ParaFormati(entryAlacak.Text);
        }

        private void RALLAVIO_Entry_Completed(object sender, EventArgs e)
        {
            var entry = sender as RALLAVIO.Elements.LoginPageEntry;
            // Only entries whose return parameter is "ileri" move focus, and other entries do
            // nothing on Completed.
            if (entry?.ReturnCommandParameter?.ToString() == "ileri")
            {
                // rallavioCommand holds the name of the next field, for example entryAlacak points to
                // entryFaiz.
                Siradaki(entry?.rallavioCommand?.ToString());
            }
        }



        void Siradaki(String param)
        {
            // A name that matches none of these three cases is ignored, so focus stays where it
            // is.
            switch (param)
            {
                case "pckDateBitis":
                    pckDateBitis.Focus();
                   
                    break;
                case "entryAlacak":
                    entryAlacak.Focus();
                    break;
                case "entryFaiz":
                    entryFaiz.Focus();
                    break;
            }
        }

    }
}
