/*
 * Lets the user build a list of directory contacts and send them an SMS. The constructor starts
 * loading up to 1000 directory entries into the picker. The add button copies the picked entry
 * into the recipient list shown in the list view. The send button passes a copy of that list, with
 * the message entry's text, to BilgilendirmeManager.SmsGonder.
 */
using BaroApp.Entities;
using BaroApp.Managers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BilgilendirmeSayfasi : ContentPage
    {
        Dictionary<string, int> rehberDictionary = new Dictionary<string, int>();
        int pickerKisiDegeri = -1;
        List<string> pickerKisiListesi;
        List<RehberInfo> bilgilendirmeRehberListesi = new List<RehberInfo>();
        List<RehberInfo> bilgilendirmeRehberListesiGenel = new List<RehberInfo>();
        List<int> bilgilendirmeRehberListesiID = new List<int>();

        public BilgilendirmeSayfasi()
        {
            InitializeComponent();
            // The constructor cannot await this async void call, so the picker stays empty until
            // the directory request returns and the method resumes.
            KisiListesiGetir();
            lstBilgilendirmeList.ItemsSource = bilgilendirmeRehberListesi;
        }

        private async void KisiListesiGetir()
        {
            pickerKisiListesi = new List<string>();
            RehberAramaInfo o = new RehberAramaInfo();
            // Only the first page of 1000 records is requested, so entries beyond 1000 never reach
            // the picker.
            o.SayfaBasinaKayitSayisi = 1000;
            o.SayfaNo = 1;
            foreach (var item in await RehberManager.RehberListesiGetir(o))
            {
                bilgilendirmeRehberListesiGenel.Add(item);
            }
            kisiPicker.ItemsSource = bilgilendirmeRehberListesiGenel;
        }

        private async void btnBilgilendirmeKisiKayit_Clicked(object sender, EventArgs e)
        {
            RehberInfo o = (RehberInfo)kisiPicker.SelectedItem;
            if (o == null)
                await DisplayAlert("Uyarı", "Lütfen kişi seçiniz.", "Tamam");
            else
            {
                // Contains uses RehberInfo's equality, so picking the same entry again is rejected
                // rather than added twice.
                if (bilgilendirmeRehberListesi.Contains(o))
                    await DisplayAlert("Uyarı", "Kayıt listede mevcut, lütfen başka kayıt seçiniz.", "Tamam");

                else
                {
                    bilgilendirmeRehberListesi.Add(o);
                }
                // List<T> raises no change notifications, so ItemsSource is cleared and reassigned
                // to make the list view show the new entry.
                lstBilgilendirmeList.ItemsSource = null;
                lstBilgilendirmeList.ItemsSource = bilgilendirmeRehberListesi;
            }
        }

        private async void SmsKisileriGetir()
        {
            IsBusy = true;
            try
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void btnBilgilendirmeGonder_Clicked(object sender, EventArgs e)
        {
            // ToList sends a snapshot of the recipient list, so later additions do not change this
            // request.
            BilgilendirmeManager.SmsGonder(new SmsPostInfo() { KisiListesi = bilgilendirmeRehberListesi.ToList(), KREDI_SAHIP_TIPI_ID = 2, SMS_METIN = rallavioEntryMesaj.Text, BILGILENDIRME_TURU_ID = 1 }, "HizliSmsGonder");
        }

        private void kisiPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the picker has no selection.
            if (kisiPicker.SelectedIndex == -1)
            {
                DisplayAlert("Uyarı", "Kişi bulunamadı", "Tamam");
                return;
            }
            var personValue = kisiPicker.SelectedItem;
        }
    }
}
