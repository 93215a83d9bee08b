/*
 * Two strings and an int kullaniciDurum, which reads 0 unless set.
 */
namespace BaroApp.Entities
{
    public class KullaniciSifremiUnuttumParametreInfo
    {
        public string tcKimlikNo { get; set; }
        public string phonenumber { get; set; }
        public int kullaniciDurum { get; set; }
    }
}
