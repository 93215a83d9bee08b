/*
 * Runs when the save button is clicked: reads the three entry fields, checks them on the page, and
 * only then sends the current and new password to SifreManager.SifreYenilemeIslemi. Every result
 * is shown in an IslemSonucPopup, whether the page rejects the input or the call returns. A
 * loading popup covers the call.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BaroApp.Entities;
using BaroApp.Views.Popup.IslemSonucIslemOnayEkranlari;
using BaroApp.Enums;
using BaroApp.Managers;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SifreGuncellemeSayfasi : RALLAVIO.Elements.RallavioContentPage
    {
        public SifreGuncellemeSayfasi() :base("")
        {
            InitializeComponent();
            
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the menu state is checked again with EMenu.Anasayfa
            // each time this page is shown.
            Menu.BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(Enums.EMenu.Anasayfa);
        }
        async void btnSifreGuncellemeKaydet_Clicked(object sender, EventArgs e)
        {
            string mevcutSifre = entryMevcutSifre.Text;
            string yeniSifre = entryYeniSifre.Text;
            string yeniSifreTekrar = entryYeniSifreTekrar.Text;

            // A null or empty field stops here, before the match check, so Equals below never runs
            // on null.
            if (String.IsNullOrEmpty(mevcutSifre) || String.IsNullOrEmpty(yeniSifre) || String.IsNullOrEmpty(yeniSifreTekrar))
            {
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Lütfen gerekli alanları doldurunuz.", EIslemSonucSimgesi.Uyari));
            }
            else if (!yeniSifre.Equals(yeniSifreTekrar))
            {
                // Equals compares ordinally and is case-sensitive, so "Abc" and "abc" end up here.
                await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Girmiş olduğunuz şifreler birbiri ile uyuşmamaktadır.", EIslemSonucSimgesi.Uyari));
            }
            else
            {
                // The confirmation value is sent as the new password because the check above
                // proved it equal.
                SifreSorguInfo sifreSorguInfo = new SifreSorguInfo() { YENI_SIFRE = yeniSifreTekrar, MEVCUT_SIFRE = mevcutSifre };
                await App.LoadingPopupGosterAsync();
                IslemSonuc islemSonuc = await SifreManager.SifreYenilemeIslemi(sifreSorguInfo);
                if (islemSonuc.basariDurumu)
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup("Şifreniz başarılı bir şekilde değiştirilmiştir.", EIslemSonucSimgesi.Basarili));

                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new IslemSonucPopup(islemSonuc.mesaj, EIslemSonucSimgesi.Basarisiz));
                }
                await App.LoadingPopupGizleAsync();
            }
        }
    }
}
