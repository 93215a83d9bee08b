/*
 * MAHKEME_TUR_ID and BARO_ID are nullable, so null stays distinct from 0.
 */
namespace BaroApp.Entities
{
    public class MahkemeAramaInfo
    {
        public string MAHKEME_TUR_ADI { get; set; }
        public int? MAHKEME_TUR_ID { get; set; }
        public int? BARO_ID { get; set; }
        public int SayfaNo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
