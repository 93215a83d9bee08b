using System;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using BaroApp.Droid.Renderers;
using BaroApp.Elements;
using BaroApp.Entities;
using BaroApp.Help;
using BaroApp.Views;
using BaroApp.Views.Duyurular;
using RALLAVIO.DevicesManager.Interface;
using RALLAVIO.Elements;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using XButton = Xamarin.Forms.Button;

namespace BaroApp.Tests
{
    /// <summary>
    /// The Android head's renderers and device services, as the stand-in platform runs them when
    /// the app's pages are shown.
    /// </summary>
    [Collection("Sunucu")]
    public class AndroidTestleri
    {
        public AndroidTestleri(Sunucu sunucu)
        {
            // xUnit builds a new instance of the class for every test, so this setup runs against
            // the shared server before each test.
            UygulamaIci.Baslat(sunucu);
        }

        static T Goster<T>(T sayfa) where T : Page => UygulamaIci.Goster(sayfa);

        static void Kapat() => UygulamaIci.Kapat();

        static TRenderer Renderer<TRenderer>(Page sayfa, Func<VisualElement, bool> secim) where TRenderer : class
        {
            // Takes the first descendant of the page that passes the filter and casts its renderer
            // with as, so the result is null when the renderer is of another type; First throws
            // when no element matches.
            return Platform.GetRenderer(Platform.Descendants(sayfa).OfType<VisualElement>().First(secim)) as TRenderer;
        }

        [Fact]
        public void RallavioEntryRenderer_GriCerceveCizer()
        {
            var sayfa = Goster(new HesaplamaVekaletSayfasi());
            // The entry's frame is the native control's background: a rectangle drawn only as a
            // gray stroke, not filled.
            var cerceve = Renderer<RallavioEntryRenderer>(sayfa, e => e is RallavioEntry).Control.Background as ShapeDrawable;
            Assert.IsType<RectShape>(cerceve.Shape);
            Assert.Equal(Paint.Style.Stroke, cerceve.Paint.PaintStyle);
            Assert.Equal(Xamarin.Forms.Color.Gray.ToAndroid(), cerceve.Paint.Color);
            Kapat();
            // A plain Entry shown on its own page is expected to get no renderer from the
            // platform.
            var duzEntry = new Entry();
            Goster(new ContentPage { Content = duzEntry });
            Assert.Null(Platform.GetRenderer(duzEntry));
            Kapat();
        }

        [Fact]
        public void CustomDatePickerRenderer_YerTutucuSonraTarih()
        {
            var tarih = new CustomDatePicker { Placeholder = "Tarih Seçiniz", Format = "dd.MM.yyyy", Date = new DateTime(2024, 3, 5) };
            var sayfa = Goster(new ContentPage { Content = tarih });
            var alan = Renderer<CustomDatePickerRenderer>(sayfa, e => e == tarih).Control;
            // Before the picker has focus, its text shows the placeholder instead of the bound
            // date.
            Assert.Equal("Tarih Seçiniz", alan.Text);
            Platform.SetFocus(tarih, true);
            // Focusing the picker makes it show a date in the given format, and the test expects
            // that date to be today rather than the bound 5 March 2024.
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), alan.Text);
            tarih.Date = new DateTime(2024, 3, 5).AddDays(1);
            // Changing Date afterwards updates the text: 5 March 2024 plus one day gives
            // 06.03.2024.
            Assert.Equal("06.03.2024", alan.Text);
            Kapat();
        }

        [Fact]
        public void CustomWebViewRenderer_YuksekligiSayfayaUyarYakinlastirmayiEsitler()
        {
            var sayfa = Goster(new DuyuruDetaySayfasi(new BilgilendirmeInfo { BASLIK = "Duyuru", METIN = "<p>" + new string('a', 100) + "</p>" }));
            var web = Platform.Descendants(sayfa).OfType<CustomWebView>().Single();
            var renderer = (CustomWebViewRenderer)Platform.GetRenderer(web);
            // A paragraph of 100 letters is expected to measure 60 units high, and that height is
            // copied into the view's HeightRequest.
            Assert.Equal(60, renderer.Control.ContentHeight);
            Assert.Equal(60, web.HeightRequest);
            // A page loaded in a view 1080 pixels wide, at density 3, is 360 units wide.
            renderer.Control.Width = 1080;
            // New HTML makes the renderer measure the page again, and Bekle lets that finish
            // before WidthRequest is read: 1080 pixels at density 3 gives 1080 / 3 = 360.
            web.Source = new HtmlWebViewSource { Html = "<p>Yeni</p>" };
            UygulamaIci.Bekle();
            Assert.Equal(360, web.WidthRequest);
            // The two zoom levels follow each other: setting either one sets the other and the
            // native TextZoom to the same percentage.
            web.ZoomInLevel = 150;
            Assert.Equal(150, web.ZoomOutLevel);
            Assert.Equal(150, renderer.Control.Settings.TextZoom);
            web.ZoomOutLevel = 80;
            Assert.Equal(80, web.ZoomInLevel);
            Assert.True(renderer.Control.Settings.BuiltInZoomControls);
            Kapat();
        }

        [Fact]
        public void FontawesomeButtonRenderer_TekSimgeyeIkonYaziTipi()
        {
            // A button whose text is a single FontAwesome glyph gets the icon typeface, while a
            // button with ordinary text keeps Typeface.Default.
            var simge = new XButton { Text = FontAwesome.fahome };
            var yazi = new XButton { Text = "Gönder" };
            var sayfa = Goster(new ContentPage { Content = new StackLayout { Children = { simge, yazi } } });
            Assert.Equal("FontAwesome.ttf", Renderer<FontawesomeButtonRenderer>(sayfa, e => e == simge).Control.Typeface.Name);
            Assert.Equal(Typeface.Default, Renderer<FontawesomeButtonRenderer>(sayfa, e => e == yazi).Control.Typeface);
            Kapat();
        }

        /// <summary>
        /// Builds a 33-byte header with the fixed leading bytes and the size filled in. The width
        /// goes in as a big-endian int at offset 16 and the height at offset 20, and the remaining
        /// bytes stay zero.
        /// </summary>
        static byte[] Png(int en, int boy)
        {
            var veri = new byte[33];
            new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(veri, 0);
            BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(en)).CopyTo(veri, 16);
            BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(boy)).CopyTo(veri, 20);
            return veri;
        }

        /// <summary>
        /// Reads the width and height back from offsets 16 and 20 and turns them from big-endian
        /// into host order.
        /// </summary>
        static (int, int) Boyut(byte[] png)
        {
            return (System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(png, 16)), System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(png, 20)));
        }

        [Fact]
        public void MediaService_EnBoyOraniniKoruyarakKucultur()
        {
            var servis = DependencyService.Get<IMediaService>();
            // Shrinking into an 80 by 80 box keeps the ratio. A 400x300 image scales by 80 / 400 =
            // 0.2 to 80x60, and a 300x400 image scales by the same factor to 60x80.
            Assert.Equal((80, 60), Boyut(servis.ResizeImage(Png(400, 300), 80, 80)));
            Assert.Equal((60, 80), Boyut(servis.ResizeImage(Png(300, 400), 80, 80)));
            // An image already of the target size is handed back as a new image, not as nothing.
            var dosya = Path.Combine(UygulamaIci.CihazDizini, "ayni.png");
            File.WriteAllBytes(dosya, Png(80, 60));
            Assert.Equal((80, 60), Boyut(servis.ResizeImage(dosya, 80, 80)));
            // Bytes that are not an image come back as the very same array, and a path to a
            // missing file gives an empty array.
            var resimDegil = new byte[] { 1, 2, 3 };
            Assert.Same(resimDegil, servis.ResizeImage(resimDegil, 80, 80));
            Assert.Empty(servis.ResizeImage(Path.Combine(UygulamaIci.CihazDizini, "yok.png"), 80, 80));
        }

        [Fact]
        public void CihazKimligiSaklanirGeriOlayiGeriTusuGibiCalisir()
        {
            // The device id is expected to match the android_id file in the device folder and to
            // be 16 characters long.
            Assert.Equal(File.ReadAllText(Path.Combine(UygulamaIci.CihazDizini, "android_id")), App.DevicesId);
            Assert.Equal(16, App.DevicesId.Length);
            Kapat();
            // Once Kapat has run, the app's main page is expected to be a MasterDetailPage whose
            // Detail is a NavigationPage.
            var detay = (NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail;
            detay.PushAsync(new ContentPage { Title = "İkinci" });
            UygulamaIci.Bekle();
            Assert.Equal("İkinci", detay.CurrentPage.Title);
            // The device layer's back event pops the pushed page and leaves a stack depth of 1, as
            // the hardware back key would.
            App.mDevicesProperties.SayfaGeriAndroidEvent();
            UygulamaIci.Bekle();
            Assert.Equal(1, detay.StackDepth);
        }

        [Fact]
        public void KodunAcmadigiEkranlar_AcildigindaCalisir()
        {
            // The launcher's Screen draws whatever page is showing as text, and each case below
            // searches that text.
            var ekran = new Launcher.Screen(Forms.Context as Android.App.Activity);
            // Logs a member in and waits for the task to complete before any page is shown.
            var giris = Managers.KullaniciManager.KullaniciGiris(new KullaniciParametreInfo { kullaniciAdi = "11111111110", sifre = "Baro1234" });
            UygulamaIci.Bekle();
            Assert.True(giris.IsCompleted);
            var kriter = new BaroLevhasiAramaInfo { ADI = "Ahmet", SORGU_TIPI = 3, KULLANICI_GIRIS_YAPTI_MI = true };
            // Each pair is a page factory and the text its drawn screen must contain; a picker
            // with nothing chosen draws as its name in brackets. One page type is looked up by its
            // full name in the app's assembly and built with Activator.
            var sayfalar = new (Func<Page>, string)[]
            {
                (() => new VatandasAnaSayfasi(), "Geleneksel Baro Yaz Şenliği"),
                (() => new BaslangicSayfasi(), "Welcome to Xamarin.Forms!"),
                (() => new MainPage(), "Welcome to Xamarin.Forms!"),
                (() => new MenuSayfasi(new KullaniciInfo()) { IsPresented = true }, "Adliye Yerleşim Planı"),
                (() => new HesaplamaFaizSayfasi(), "[pckrFaizTipi]"),
                (() => new HesaplamaSerbestMeslekSayfasi(), "[pckrHesapAracTipi]"),
                (() => new DavaHarciSayfasi(), "[pckrMahkemeTuru]"),
                (() => new DavaHarciSonucSayfasi(new DavaHarciveGiderAvansiInfo { TOPLAM_DAVA_HARCI = 12.5m }, 1), "\n0 TL\n12,5 TL"),
                (() => new AvukatSonucSayfasi(kriter), "Ahmet Yılmaz"),
                (() => new StajyerSonucSayfasi(new BaroLevhasiAramaInfo { ADI = "Zeynep", SORGU_TIPI = 1 }), "Zeynep Kaya"),
                (() => new BaroHakkindaDetayAcSayfasi(new BaroHakkindaDetayInfo { SABIT_BILGI_TUR_ADI = "Tarihçe", SABIT_BILGI_ICERIK = "<p>Kuruluş</p>" }), "Kuruluş"),
                (() => new RehberSayfasi(), "Elif Şahin"),
                (() => (Page)Activator.CreateInstance(typeof(App).Assembly.GetType("BaroApp.Views.RehberimSayfasi")), "Ömer Aydın"),
                (() => new BaroApp.Views.Menu.BaroMenuSayfasiDetail(), "This is a detail page."),
                (() => new ContentPage { Content = new BaroApp.Views.Yayinlar.YayinListviewItemTemplateView { BindingContext = new YayinlarInfo { BASLIK = "Sayı 1" } } }, "Sayı 1")
            };
            // Each page is created only when its turn comes, then shown, drawn and closed, so no
            // page is left open for the next one.
            foreach (var (sayfa, beklenen) in sayfalar)
            {
                Goster(sayfa());
                Assert.Contains(beklenen, ekran.Draw());
                Kapat();
            }
        }
    }
}
