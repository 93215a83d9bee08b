/*
 * Three strings, kullaniciAdi, sifre and token, each null unless set.
 */
namespace BaroApp.Entities
{
    public class KullaniciBuroParametreInfo
    {
        public string kullaniciAdi { get; set; }
        public string sifre { get; set; }
        public string token { get; set; }
    }
}
