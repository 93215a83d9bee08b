/*
 * Query inputs with a Sayfalansin bool beside SayfaNo and SayfaBasinaKayitSayisi; the two ints
 * keep their values whatever Sayfalansin holds.
 */
namespace BaroApp.Entities
{
    public class FaizHesapGetirAramaInfo
    {
        public string FAIZ_ADI { get; set; }
        public int FAIZ_TURU_ID { get; set; }
        public int KULLANICI_ID { get; set; }
        public bool OZEL_FAIZ { get; set; }
        public bool Sayfalansin { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
