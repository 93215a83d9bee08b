/*
 * Query inputs of three strings and four ints; Combo is a bare int, and every int reads 0 when
 * unset.
 */
namespace BaroApp.Entities
{
    public class RehberAramaInfo
    {
        public string AD { get; set; }
        public string SOYAD { get; set; }
        public string TELEFON { get; set; }
        public int KULLANICI_REHBER_ID { get; set; }
        public int SayfaNo { get; set; }
        public int Combo { get; set; }
        public int SayfaBasinaKayitSayisi { get; set; }
    }
}
