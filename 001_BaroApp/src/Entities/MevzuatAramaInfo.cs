/*
 * Only MEVZUAT_TURU_ID is nullable; BARO_ID and the two Sayfa* ints read 0 when unset.
 */
namespace BaroApp.Entities
{
    public class MevzuatAramaInfo
    {
        public int? MEVZUAT_TURU_ID { get; set; }
        public string BASLIK { get; set; }
        public int BARO_ID { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
