/*
 * Three strings, YENI_SIFRE, MEVCUT_SIFRE and SIFRE, and an int KULLANICI_ID.
 */
namespace BaroApp.Entities
{
    public class SifreSorguInfo
    {
        public string YENI_SIFRE { get; set; }
        public string MEVCUT_SIFRE { get; set; }
        public int KULLANICI_ID { get; set; }
        public string SIFRE { get; set; }
    }
}
