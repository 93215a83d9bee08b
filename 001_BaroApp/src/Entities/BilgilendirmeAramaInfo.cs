/*
 * Query inputs with two bool switches, ANASAYFA_ICIN_GETIRILSIN_MI and KULLANICI_GIRIS_YAPTI_MI,
 * both false unless set; the ints default to 0.
 */
namespace BaroApp.Entities
{
    public class BilgilendirmeAramaInfo
    {
        public int BILGILENDIRME_TURU_ID { get; set; }
        public string BASLIK { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
        public int BARO_ID { get; set; }
        public bool ANASAYFA_ICIN_GETIRILSIN_MI { get; set; }
        public bool KULLANICI_GIRIS_YAPTI_MI { get; set; }
    }
}
