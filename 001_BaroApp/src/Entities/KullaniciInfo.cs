/*
 * Extends SonucInfo with user columns much like KullaniciBuroInfo, but with isAdmin and isBaro as
 * its only bool fields, BaroID in place of BuroID, and KULLANICI_SIFRE and YENI_SIFRE strings.
 */
using System;

namespace BaroApp.Entities
{
    public class KullaniciInfo : SonucInfo
    {
        public string KULLANICI_SIFRE { get; set; }
        /// <summary>
        /// Public fields, not properties, like AvatarBase64 below.
        /// </summary>
        public bool isAdmin; public bool isBaro;
        public string YENI_SIFRE { get; set; }
        public string token { get; set; }
        public string baroAdi { get; set; }
        public string AvatarBase64;
        public DateTime expire_date { get; set; }
        public int KullaniciID { get; set; }
        public int BaroID { get; set; }
        public string CepTelefon { get; set; }
        public string Eposta { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
        public string IPAdresi { get; set; }
        public string RemoteUser { get; set; }
        public string tcKimlikNo { get; set; }
        public int KullaniciTipiID { get; set; }
        public string smsBaslik { get; set; }
        public string KullaniciAdi { get; set; }
    }
}
