using System.Linq;
using BaroApp.Views.Anasayfa;
using PanCardView;
using RALLAVIO.Elements;
using RALLAVIO.Mask;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace BaroApp.Tests
{
    /// <summary>
    /// The shared code's own views and elements, run in the test process on the stand-in
    /// platform: the home page's news carousel, the switch and the phone mask.
    /// </summary>
    [Collection("Sunucu")]
    public class GorunumTestleri
    {
        public GorunumTestleri(Sunucu sunucu)
        {
            UygulamaIci.Baslat(sunucu);
        }

        /// <summary>
        /// Taps an arrow of the card on show: 0 the previous one, 1 the next one.
        /// </summary>
        static void OkaDokun(CardsView kartlar, int sira)
        {
            var ok = Platform.Descendants(kartlar).OfType<Image>().Where(r => (r.Source as FileImageSource)?.File == "yeni_ok.png").ElementAt(sira);
            ok.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(ok);
            UygulamaIci.Bekle();
        }

        [Fact]
        public void HaberKaydirici_OkSonKartaDurur_KaydirmaOkunYeriniTasir()
        {
            var haberler = UygulamaIci.Goster(new ContentPage { Content = new HaberlerView() });
            var kartlar = Platform.Descendants(haberler).OfType<CardsView>().Single();
            int adet = kartlar.ItemsSource.Cast<object>().Count();
            for (int k = 0; k <= adet; k++)
                OkaDokun(kartlar, 1);
            Assert.Equal(adet - 1, kartlar.SelectedIndex);
            OkaDokun(kartlar, 0);
            Assert.Equal(adet - 2, kartlar.SelectedIndex);
            UygulamaIci.Kapat();

            var etkinlikler = UygulamaIci.Goster(new ContentPage { Content = new EtkinliklerView(1) });
            kartlar = Platform.Descendants(etkinlikler).OfType<CardsView>().Single();
            // A swipe to the last card, then the previous arrow goes to the one before it.
            kartlar.SelectedIndex = adet - 1;
            UygulamaIci.Bekle();
            OkaDokun(kartlar, 0);
            Assert.Equal(adet - 2, kartlar.SelectedIndex);
            UygulamaIci.Kapat();
        }

        [Fact]
        public void CustomSwitch_BaglananDegerAnahtariCevirir()
        {
            var anahtar = new CustomSwitch();
            bool? bildirilen = null;
            anahtar.CustomToggled += (s, e) => bildirilen = e.Value;
            anahtar.BindingContext = new { Acik = true };
            anahtar.SetBinding(CustomSwitch.IsCustomToggledProperty, "Acik");
            Assert.True(anahtar.IsToggled);
            Assert.True(bildirilen);
        }

        [Fact]
        public void TelefonNoMask_IlkRakamaParantezAcar()
        {
            var telefon = new Entry();
            telefon.Behaviors.Add(TelefonNoMask.item);
            telefon.Text = "5";
            Assert.Equal("(5", telefon.Text);
            telefon.Text = "(532";
            Assert.Equal("(532)", telefon.Text);
        }
    }
}
