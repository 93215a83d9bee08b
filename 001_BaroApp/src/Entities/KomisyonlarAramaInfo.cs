/*
 * Three ints, BARO_ID, SayfaNo and SayfaBasinaKayitSayisi, each 0 unless set.
 */
namespace BaroApp.Entities
{
    public class KomisyonlarAramaInfo
    {
        public int BARO_ID { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
