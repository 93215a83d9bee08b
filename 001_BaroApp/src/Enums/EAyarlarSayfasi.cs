namespace BaroApp.Enums
{
    /// <summary>
    /// Numbered from 1. Values may be stored or compared as numbers, so they must stay fixed.
    /// </summary>
    public enum EAyarlarSayfasi
    {
        /// <summary>
        /// Kullanici Giris
        /// </summary>
        KullaniciGiris = 1,
        /// <summary>
        /// Kullanici Sifre
        /// </summary>
        KullaniciSifre = 2,
        /// <summary>
        /// Bildirim Gonderme
        /// </summary>
        BildirimGonderme = 3,
        /// <summary>
        /// Uygulama Hakkinda
        /// </summary>
        UygulamaHakkinda = 4
        
    }

}
