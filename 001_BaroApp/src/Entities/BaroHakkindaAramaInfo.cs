/*
 * Holds an int BARO_ID, a BASLIK string and the SayfaNo and SayfaBasinaKayitSayisi ints, with no
 * logic.
 */
namespace BaroApp.Entities
{
    public class BaroHakkindaAramaInfo
    {
        public int BARO_ID { get; set; }
        public string BASLIK { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
