/*
 * Base class whose parameterless constructor leaves all four fields at their defaults, while the
 * other sets only ToplamKayitSayisi and Veri, leaving GenelToplam 0 and deger false.
 */
namespace BaroApp.Entities
{
    public class SayfalamaSonuc
    {
        public SayfalamaSonuc() { }
        public SayfalamaSonuc(int toplamKayitSayisi, object veri) { ToplamKayitSayisi = toplamKayitSayisi; Veri = veri; }
        public int ToplamKayitSayisi;
        public decimal GenelToplam;
        public object Veri;
        public bool deger;
    }
}
