/*
 * Loads contacts into a list view when the page is built, and saves a new contact from a name and
 * a phone number. As the user types, the phone entry inserts dashes once eleven digits are
 * present. This yields the 14-character form that the save handler checks before it strips the
 * number down to ten digits.
 */
using BaroApp.Entities;
using BaroApp.Managers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RehberEkleSayfasi : ContentPage
	{
        /// <summary>
        /// Maximum number of digits, dashes excluded, kept in the phone entry.
        /// </summary>
        private int _telefonLimit = 11;
        public RehberEkleSayfasi ()
		{
			InitializeComponent ();
            RehberListesiGetir();

        }

        private async void RehberListesiGetir()
        {
            IsBusy = true;
            try
            {
                // Asks for page 1 with up to 10000 records per page.
                IEnumerable<RehberInfo> lstRehber = await RehberManager.RehberListesiGetir(new RehberAramaInfo
                { SayfaBasinaKayitSayisi = 10000, SayfaNo = 1 });

                lstRehberListesi.BindingContext = lstRehber;
                
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void btnRehberKisiKayit_Clicked(object sender, EventArgs e)
        {
            // Fourteen characters means eleven digits plus the three dashes added while typing.
            if (rallavioEntryTelefon.Text != null && rallavioEntryTelefon.Text.Length == 14 && rallavioEntryTelefon.Text.StartsWith("0") && rallavioEntryAdiSoyadi.Text != null)
            {
                // Example: "0-532-123-4567" becomes "05321234567", and Substring(1, 10) then gives
                // "5321234567".
                string temizTelefon = rallavioEntryTelefon.Text.Replace("-", "").Trim().Substring(1, 10);
                var result = await RehberManager.RehberKisiEkle(new RehberInfo
                {
                    AD_SOYAD = rallavioEntryAdiSoyadi.Text,
                    BARO_ID = 42,
                    KAYIT_TARIHI = DateTime.Now,
                    TELEFON = temizTelefon,
                },"Rehberim");
                if (result.basariDurumu)
                {
                    await DisplayAlert("Uyarı", result.mesaj, "Tamam");
                }
                else
                {
                    await DisplayAlert("Uyarı", result.mesaj, "Tamam");

                }
            }
            else
            {
                await DisplayAlert("Uyarı", "Lütfen 11 hane olacak şekilde başında 0 ile başlayan bir numara giriniz.", "Tamam");
            }

        }

        private void rallavioEntryTelefon_TextChanged(object sender, TextChangedEventArgs e)
        {
            string no = rallavioEntryTelefon.Text.Replace("-", "");
            bool uyariMesaji = false;

            if (rallavioEntryTelefon.Text.Replace("-","").Trim().Length == 11 && !uyariMesaji)
            {
                double sayi = double.Parse(no);
                // The leftmost 0 placeholder takes whatever digits remain, so 5321234567 formats
                // as "0-532-123-4567" and the leading zero is restored.
                rallavioEntryTelefon.Text = string.Format("{0:0-###-###-####}", sayi);
                uyariMesaji = true;
            }

            // A twelfth digit is dropped and the dashes are removed. Setting Text raises
            // TextChanged again, which can add the dashes back.
            if (no.Length > _telefonLimit)
            {
                no = no.Remove(no.Length - 1);
                rallavioEntryTelefon.Text = no;
            }
        }

        private void lstRehberListesi_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }
    }
}
