using System;
using System.Globalization;
using System.Linq;
using BaroApp.Entities;
using BaroApp.Managers;
using RALLAVIO.DevicesManager.Manager;
using RALLAVIO.DevicesManager.Model;
using Xunit;

namespace BaroApp.Tests
{
    /// <summary>
    /// The rules the jobs rest on: query building, money and phone formats, dates, the toolbar
    /// colour stack, the help list and the screen sizes.
    /// </summary>
    [Collection("Sunucu")]
    public class KuralTestleri
    {
        [Fact]
        public void QueryOlustur_HerOzelligiSiraylaBosDegerleBosYazar()
        {
            Assert.Equal("?FAIZ_ADI=&FAIZ_TURU_ID=0&KULLANICI_ID=0&OZEL_FAIZ=False&Sayfalansin=True&SayfaNo=2&SayfaBasinaKayitSayisi=10",
                BaseManager.queryOlustur(typeof(FaizHesapGetirAramaInfo), new FaizHesapGetirAramaInfo { Sayfalansin = true, SayfaNo = 2, SayfaBasinaKayitSayisi = 10 }));
            Assert.Equal("?AD=Can&SayfaNo=1",
                BaseManager.queryOlustur(typeof(RehberAramaInfo), new { AD = "Can", SayfaNo = 1, Fazla = "x" }));
            Assert.Equal("", BaseManager.queryOlustur(typeof(RehberAramaInfo), new { Baska = 1 }));
        }

        [Fact]
        public void ParaFormati_SonIkiHaneKurusBicimliMetniKorur()
        {
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal("1.250,50 TL", ParaFormat.ParaFormati("125050"));
            Assert.Equal("1.250,50 TL", ParaFormat.ParaFormati("1.250,50 TL"));
            Assert.Equal("12.505,00 TL", ParaFormat.ParaFormati("1.250,50 TL0"));
            Assert.Equal("125,05 TL", ParaFormat.ParaFormati("1.250,50 T"));
            Assert.Equal("0,00 TL", ParaFormat.ParaFormati("0,00 TL"));
            Assert.Equal("0,00 TL", ParaFormat.ParaFormati("00"));
            Assert.Equal("0,05 TL", ParaFormat.ParaFormati("5"));
            Assert.Equal(1250.5, ParaFormat.ParaFormatDuzenle("1.250,50 TL"));
        }

        [Fact]
        public void RallavioMethodlar_TelefonAyVeYil()
        {
            Assert.Equal("05321112233", RallavioMethodlar.TelefonFormatSifirla("(532)111-2233"));
            Assert.Equal("05321112233", RallavioMethodlar.TelefonFormatSifirla(" 05321112233 "));
            Assert.Equal("", RallavioMethodlar.TelefonFormatSifirla("  "));
            Assert.Equal(4, RallavioMethodlar.GetAy("NİSAN 2020", out int yil));
            Assert.Equal(2020, yil);
            Assert.Equal(1, RallavioMethodlar.GetAy("FOO 2019", out yil));
            var aylar = RallavioMethodlar.getAyYil();
            Assert.Equal("OCAK 2018", aylar.Last());
            Assert.Equal((DateTime.Now.Year - 2018) * 12 + DateTime.Now.Month, aylar.Count);
            Assert.Equal(DateTime.Now.Month, RallavioMethodlar.GetAy(aylar[0], out yil));
            Assert.Equal(DateTime.Now.Year, yil);
        }

        [Fact]
        public void ToolbarRenkYigini_SonSayfaKapaninceOncekiRengeDoner()
        {
            var eski = App.liste.ToList();
            App.liste.Clear();
            App.SayfaToolBarKayitYeniSayfa("A", "#111111");
            App.SayfaToolBarKayitYeniSayfa("B");
            Assert.Equal("#3246ad", App.liste.Last().SAYFA_TOOLBAR_RENGI);
            App.SayfaToolBarKayitYeniSayfa("B", "#222222");
            Assert.Equal(2, App.liste.Count);
            App.EskiSayfaToolBarDegistir("A");
            Assert.Equal(2, App.liste.Count);
            App.EskiSayfaToolBarDegistir("B");
            Assert.Equal("A", App.liste.Single().SAYFA_ADI);
            App.EskiSayfaToolBarDegistir("A");
            Assert.Single(App.liste);
            App.SayfaToolBarDegistir("A", "#333333");
            Assert.Equal("#333333", App.liste.Single().SAYFA_TOOLBAR_RENGI);
            App.liste.Clear();
            App.liste.AddRange(eski);
        }

        [Fact]
        public void YardimListesi_BirSoruAcikKalir()
        {
            var model = new YardimViewModel();
            var ilk = model.yardimListesi[0];
            var ikinci = model.yardimListesi[1];
            model.AcKapatYardim(ilk);
            Assert.True(ilk.IsVisible);
            model.AcKapatYardim(ikinci);
            Assert.False(ilk.IsVisible);
            Assert.Equal("gri_ok.png", ilk.AC_KAPAT_IKON);
            Assert.True(ikinci.IsVisible);
            model.AcKapatYardim(ikinci);
            Assert.False(ikinci.IsVisible);
            Assert.Equal("gri_ok.png", ikinci.AC_KAPAT_IKON);
            Assert.Equal(new[] { ilk, ikinci }, model.yardimListesi);
        }

        [Fact]
        public void EkranAyarlari_PikselleriYogunlugaBoler()
        {
            DevicesPropertiesModel.WidthPixels = 1080;
            DevicesPropertiesModel.HeightPixels = 1920;
            DevicesPropertiesModel.Density = 3;
            DevicesPropertiesModel.XDpi = 480;
            var ekran = new EkranAyarlari();
            Assert.Equal(360, ekran.EkranEn);
            Assert.Equal(640, ekran.EkranBoy);
            Assert.Equal(1f, ekran.Olcek);
            Assert.Equal(0.75, ekran.FontCarpani, 3);
        }
    }
}
