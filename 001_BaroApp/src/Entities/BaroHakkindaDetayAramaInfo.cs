/*
 * Same shape as BaroHakkindaAramaInfo except SABIT_BILGI_TUR_ID replaces BASLIK, so every member
 * is an int defaulting to 0.
 */
namespace BaroApp.Entities
{
    public class BaroHakkindaDetayAramaInfo
    {
        public int BARO_ID { get; set; }
        public int SABIT_BILGI_TUR_ID { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
