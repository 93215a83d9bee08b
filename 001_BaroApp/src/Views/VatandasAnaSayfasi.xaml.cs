/*
 * Builds a home page that starts three fetches from BilgilendirmeManager.DuyurularGetir as soon as
 * it is constructed. The fetches differ only in BILGILENDIRME_TURU_ID (2, 3 and 1), and each shows
 * the first record it gets back as a shortened title, a shortened text preview and, for two of
 * them, an image. The three fetch methods are async void and are called without awaiting, so they
 * run at the same time; each writes only to its own controls, but all three share the page's
 * IsBusy flag. The remaining handlers push other pages onto the navigation stack, and the login
 * button picks its target from a stored remember-me setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BaroApp.Managers;
using BaroApp.Enums;
using BaroApp.Entities;
using BaroApp.Views.Menu;
using BaroApp.Views.Duyurular;
using BaroApp.Views.Hesaplama;
using BaroApp.Views.Etkinlik;

namespace BaroApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VatandasAnaSayfasi : ContentPage
    {
        
        public VatandasAnaSayfasi()
        {
            InitializeComponent();
            Title = App.BaroAdi +" Barosu";
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, "");

            // Each call returns at its first await, so the constructor finishes while the three
            // requests are still pending. The XAML controls these methods write to already exist
            // because InitializeComponent ran first.
            SonDuyuruGetir();
            SonEtkinlikGetir();
            SonHaberGetir();

        }
        

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs every time the page is shown, not just the first time, so EMenu.Anasayfa
            // is passed to the menu check each time the user comes back. The content fetched in
            // the constructor is not reloaded here.
            BaroMenuSayfasiMaster.MenuAktiflikDurumuKontrol(EMenu.Anasayfa);
        }

        public async void SonDuyuruGetir()
        {
            // IsBusy is one page-wide flag. Each of the three fetches sets it here and clears it
            // in its own finally, so its value follows whichever fetch last started or finished.
            IsBusy = true;
            try
            {
                // The query fixes BILGILENDIRME_TURU_ID to 2 and BARO_ID to 42, the same BARO_ID
                // the other two fetches use. Only the first record of the result is displayed.
                IEnumerable<BilgilendirmeInfo> _bilgilendirmelerList = await BilgilendirmeManager.DuyurularGetir(new BilgilendirmeAramaInfo() { BILGILENDIRME_TURU_ID = 2, BARO_ID = 42 });
                if (_bilgilendirmelerList.Count() > 0 && _bilgilendirmelerList != null)
                {
                    BilgilendirmeInfo bilgilendirme = _bilgilendirmelerList.FirstOrDefault();
                    String icerik = _bilgilendirmelerList.FirstOrDefault().METIN;
                    if (string.IsNullOrEmpty(icerik))
                    {
                        htmlRender.Html = "İçeriği Görüntülemek için duyuru detayına tıklayınız.";
                    }
                    else
                    {
                        // The converted text is measured and cut, not the raw one. For example, a
                        // 250-character result shows its first 100 characters followed by '...',
                        // while a 40-character result is shown whole and still gets '...'
                        // appended.
                        icerik = HtmlConverter.ConvertHtml(icerik);
                        if (icerik.Length > 100)
                        {
                            htmlRender.Html = (!String.IsNullOrEmpty(icerik)) ? icerik.Substring(0, 100) + "..." : "Herhangi bir haber bulunamadı.";
                        }
                        else
                        {
                            htmlRender.Html = icerik + "...";
                        }
                    }

                    // Titles longer than 100 characters are cut to their first 80 plus '...', so a
                    // 120-character title becomes 83 characters. Titles of 100 characters or fewer
                    // are shown unchanged. The title goes into the control's BindingContext rather
                    // than a text property.
                    if (bilgilendirme.BASLIK.Length > 100)
                    {
                        DUYURU_BASLIK.BindingContext = bilgilendirme.BASLIK.Substring(0, 80) + "...";
                    }
                    else
                    {
                        DUYURU_BASLIK.BindingContext = bilgilendirme.BASLIK;
                    }
                }
                else
                {
                    // This branch runs when the list is empty, and the title control is left as it
                    // was.
                    htmlRender.Html = "Herhangi bir duyuru bulunamadı.";
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        public async void SonEtkinlikGetir()
        {
            IsBusy = true;
            try
            {
                IEnumerable<BilgilendirmeInfo> _bilgilendirmelerList = await BilgilendirmeManager.DuyurularGetir(new BilgilendirmeAramaInfo() { BILGILENDIRME_TURU_ID = 3, BARO_ID = 42 });
                if (_bilgilendirmelerList.Count() > 0 && _bilgilendirmelerList != null)
                {
                    BilgilendirmeInfo bilgilendirme = _bilgilendirmelerList.FirstOrDefault();
                    if (bilgilendirme.BASLIK.Length > 100)
                    {
                        ETKINLIK_BASLIK.BindingContext = bilgilendirme.BASLIK.Substring(0, 80) + "...";
                    }
                    else
                    {
                        ETKINLIK_BASLIK.BindingContext = bilgilendirme.BASLIK;
                    }
                    String icerik = _bilgilendirmelerList.FirstOrDefault().METIN;
                    if (string.IsNullOrEmpty(icerik))
                    {
                        htmlRenderEtkinlik.Html = "İçeriği Görüntülemek için haber detayına tıklayınız.";
                    }
                    else
                    {
                        // Unlike the other two fetches, tags are removed with HtmlRemoval before
                        // HtmlConverter runs, so this preview is measured and cut after the markup
                        // is gone.
                        icerik = HtmlRemoval.StripTagsCharArray(icerik);
                        icerik = HtmlConverter.ConvertHtml(icerik);

                        if (icerik.Length > 100)
                        {
                            htmlRenderEtkinlik.Html = (!String.IsNullOrEmpty(icerik)) ? icerik.Substring(0, 100) + "..." : "Herhangi bir haber bulunamadı.";
                        }
                        else
                        {
                            htmlRenderEtkinlik.Html = icerik + "...";
                        }
                    }
                    // A null AvatarBase64 falls back to the bundled MitariaBarosu05.png, which is
                    // also the image shown when no record is found.
                    if (bilgilendirme.AvatarBase64 != null)
                    {
                        // Everything up to and including the first comma is dropped, which removes
                        // a data URI prefix such as 'data:image/png;base64,'. With no comma,
                        // IndexOf returns -1 and Substring(0) keeps the whole string.
                        int firstIndex = bilgilendirme.AvatarBase64.IndexOf(",");
                        var base64ImageData = bilgilendirme.AvatarBase64.Substring(firstIndex + 1);
                        // The factory lambda decodes the base64 text each time Xamarin.Forms asks
                        // for a stream, so decoding happens when the image loads rather than on
                        // this line.
                        ImageSource resim = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(base64ImageData)));
                        // The image is stored on the record and read back from it, but the record
                        // is a local variable and is not kept once this method ends.
                        bilgilendirme.AvatarBase64Img = resim;
                        //IMAGE
                        EtkinlikResim.Source = bilgilendirme.AvatarBase64Img;
                    }
                    else
                    {
                        bilgilendirme.AvatarBase64Img = "MitariaBarosu05.png";
                        EtkinlikResim.Source = bilgilendirme.AvatarBase64Img;
                    }

                }
                else
                {
                    htmlRenderEtkinlik.Html = "Herhangi bir etkinlik bulunamadı.";
                    EtkinlikResim.Source = "MitariaBarosu05.png";
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        public async void SonHaberGetir()
        {
            IsBusy = true;
            try
            {
                // This follows the same flow as the first fetch, with BILGILENDIRME_TURU_ID set to
                // 1 and BARO_ID to 42. It adds an image the same way the second fetch does, but
                // without stripping tags first.
                IEnumerable<BilgilendirmeInfo> _bilgilendirmelerList = await BilgilendirmeManager.DuyurularGetir(new BilgilendirmeAramaInfo() { BILGILENDIRME_TURU_ID = 1, BARO_ID = 42 });
                if (_bilgilendirmelerList.Count() > 0 && _bilgilendirmelerList != null)
                {
                    BilgilendirmeInfo bilgilendirme = _bilgilendirmelerList.FirstOrDefault();
                    String icerik = _bilgilendirmelerList.FirstOrDefault().METIN;
                    if (string.IsNullOrEmpty(icerik))
                    {
                        HaberhtmlRender.Html = "İçeriği Görüntülemek için etkinlik detayına tıklayınız.";
                    }
                    else
                    {
                        icerik = HtmlConverter.ConvertHtml(icerik);
                        if (icerik.Length > 100)
                        {
                            HaberhtmlRender.Html = (!String.IsNullOrEmpty(icerik)) ? icerik.Substring(0, 100) + "..." : "Herhangi bir haber bulunamadı.";
                        }
                        else
                        {
                            HaberhtmlRender.Html = icerik + "...";
                        }
                    }
                    if (bilgilendirme.BASLIK.Length > 100)
                    {
                        HABER_BASLIK.BindingContext = bilgilendirme.BASLIK.Substring(0, 80) + "...";
                    }
                    else
                    {
                        HABER_BASLIK.BindingContext = bilgilendirme.BASLIK;
                    }

                    if (bilgilendirme.AvatarBase64 != null)
                    {

                        // The comma-based prefix removal and lazy stream decoding work the same
                        // way as in the second fetch.
                        int firstIndex = bilgilendirme.AvatarBase64.IndexOf(",");
                        var base64ImageData = bilgilendirme.AvatarBase64.Substring(firstIndex + 1);
                        ImageSource resim = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(base64ImageData)));
                        bilgilendirme.AvatarBase64Img = resim;

                        //IMAGE
                        HaberResim.Source = bilgilendirme.AvatarBase64Img;
                    }
                    else
                    {
                        // icon.png is the fallback for this section, both for a record without
                        // AvatarBase64 and for an empty result.
                        bilgilendirme.AvatarBase64Img = "icon.png";
                        HaberResim.Source = bilgilendirme.AvatarBase64Img;
                    }
                }
                else
                {
                    HaberhtmlRender.Html = "Herhangi bir haber bulunamadı.";
                    HaberResim.Source = "icon.png";
                }
            }
            finally
            {
                IsBusy = false;
            }

        }
        private void btnDuyuruyaGit_Clicked(object sender, EventArgs e)
        {
            // A new page instance is created on every tap, and the push is started without being
            // awaited.
            Navigation.PushAsync(new DuyurularPage());
        }
        private void btnHaberlereGit_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new HaberlerSayfasi());
        }
        private void btnEtkinliklereGit_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new EtkinliklerSayfasi());
        }
        private void btnHesaplamaGit_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new HesaplamaAraclari());
        }
        private void btnBaroLevhaSorgula_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new BaroLevhasiSorgula());
        }

        private async void btnAvukatGiris_Clicked(object sender, EventArgs e)
        {
            // The remember-me setting is read at tap time. A user who has not logged in goes to
            // the login page, otherwise to the password update page, and both are pushed without
            // animation.
            if (Help.BeniHatirlaAyarlari.kullaniciGirisYaptiMi == false)
                await Navigation.PushAsync(new KullaniciGirisSayfasi(), false);
            else
                await Navigation.PushAsync(new SifreGuncellemeSayfasi(), false);
        }
    }
}
