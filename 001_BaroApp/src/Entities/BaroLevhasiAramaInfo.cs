/*
 * Holds query inputs; BARO_SICIL_NO and BARO_ID are nullable, so null stays distinct from 0, while
 * every other int and bool defaults to 0 or false.
 */
namespace BaroApp.Entities
{
    public class BaroLevhasiAramaInfo
    {
        public string ADI { get; set; }
        public string SOYADI { get; set; }
        public int? BARO_SICIL_NO { get; set; }
        public int SORGU_TIPI { get; set; }
        public int? BARO_ID { get; set; }
        public int sayfaNo { get; set; }
        public int sayfaBasinaKayitSayisi { get; set; }
        public string TC_KIMLIK_NO { get; set; }
        public bool MOBILDEN_GELEN_SORGU { get; set; }
        public bool KULLANICI_GIRIS_YAPTI_MI { get; set; }
    }
}
