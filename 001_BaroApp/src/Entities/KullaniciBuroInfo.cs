/*
 * Extends SonucInfo with user columns; it mixes public fields (the four is* flags and
 * AvatarBase64) with properties, and Xamarin.Forms bindings resolve properties only.
 */
using System;

namespace BaroApp.Entities
{
    public class KullaniciBuroInfo : SonucInfo
    {
        /// <summary>
        /// Four independent bools declared on one line; nothing here ties them together, so any
        /// combination can be set.
        /// </summary>
        public bool isAdmin; public bool isBuro; public bool isAvukat; public bool isSekreter;
        public string token { get; set; }
        public string AvatarBase64;
        public DateTime expire_date { get; set; }
        public string KullaniciAdi { get; set; }
        public int KullaniciID { get; set; }
        public int BuroID { get; set; }
        public string TcKimlikNo { get; set; }
        public string Eposta { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
        public string Gorevi { get; set; }
        public string CepTelefon { get; set; }
        public string IlAdi { get; set; }
        public string IPAdresi { get; set; }
        public string RemoteUser { get; set; }
        public int KullaniciTipiID { get; set; }
        public string smsBaslik { get; set; }
        public bool smsHatirlatma { get; set; }
        /// <summary>
        /// Nullable dates, null when unset, unlike expire_date, which reads DateTime.MinValue if
        /// never assigned.
        /// </summary>
        public DateTime? BuroSozlesmeBitisTarihi { get; set; }
        public DateTime? SozlesmeBitisTarihi { get; set; }
    }
}
