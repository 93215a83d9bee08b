/*
 * Two strings; KULLANICI_ID is a string here, unlike the int in SifreSorguInfo.
 */
namespace BaroApp.Entities
{
    public class SifreInfo
    {
        public string YENI_SIFRE { get; set; }
        public string KULLANICI_ID { get; set; }
    }
}
