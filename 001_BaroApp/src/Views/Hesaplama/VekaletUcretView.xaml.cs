/*
 * Computes a fee from an amount typed into an entry, using screen-relative sizes set in the
 * constructor. Each edit of the entry is reformatted as money. A button press strips the suffix,
 * parses the amount and awaits the calculation manager. It then shows the rounded result with "
 * TL", or pops up a failure message.
 */
using RALLAVIO.DevicesManager.Manager;
using BaroApp.Entities;
using BaroApp.Enums;
using BaroApp.Managers;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views.Hesaplama
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VekaletUcretView : ContentView
    {
        public VekaletUcretView()
        {
            NavigationPage.SetBackButtonTitle(this, " ");
            InitializeComponent();
            // Sizes are fractions of the screen dimensions held in App.ekranAyarlari, e.g. a
            // screen width of 400 gives a button frame width of 172.
            frmHesapla.WidthRequest = App.ekranAyarlari.EkranEn * 0.43;
            frmHesapla.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            stkList.HeightRequest = App.ekranAyarlari.EkranBoy * 0.5;
            entryAlacak.HeightRequest = App.ekranAyarlari.EkranBoy * 0.07;
            stkSayfa.VerticalOptions = LayoutOptions.FillAndExpand;
        }
        private async void HesaplaClick(object sender, EventArgs e)
        {           
             string ucretTutar = entryAlacak.Text;
             IslemSonuc islemSonuc;
             try
             {
                 // Drops the last three characters, assuming the entry ends in the " TL" suffix the
                 // XAML default "0.00 TL" carries; shorter text makes Substring throw, and the
                 // catch shows the error.
                 ucretTutar = ucretTutar.Substring(0, ucretTutar.Length - 3);
                 // HesaplamaTipi is fixed at 1, and Convert.ToDecimal parses with the current
                 // culture, so text it cannot read throws into the catch below.
                 islemSonuc = await HesaplamaAraclariManager.VekaletHesaplama(new VekaletAramaInfo { TakipTutari = Convert.ToDecimal(ucretTutar), HesaplamaTipi = 1 });
             }
             catch (Exception ex)
             {
                 await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(ex.Message, EIslemSonucSimgesi.Basarisiz, false), true);
                 return;
             }
                // islemSonuc is only read on this path, because the catch returns before reaching
                // it.
                if (islemSonuc.basariDurumu)
                {
                    // Decimal.Round rounds halves to even, e.g. 12.345 becomes 12.34 and 12.355
                    // becomes 12.36.
                    lblVekaletUcreti.Text = Decimal.Round(Convert.ToDecimal(islemSonuc.GeriDonusDeger),2).ToString()+" TL";
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(islemSonuc.mesaj, EIslemSonucSimgesi.Basarisiz, false), true);
                }
  
        }
        private void EntryAlacak_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text here fires TextChanged again, and the repeat stops only once the
            // formatter returns the same text.
            entryAlacak.Text = ParaFormat.ParaFormati(entryAlacak.Text);
        
        }
    }
}
