/*
 * Same three strings as KullaniciBuroParametreInfo, with no shared base type.
 */
namespace BaroApp.Entities
{
    public class KullaniciParametreInfo
    {
        public string kullaniciAdi { get; set; }
        public string sifre { get; set; }
        public string token { get; set; }
    }
}
