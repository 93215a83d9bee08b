namespace BaroApp.Enums
{
    /// <summary>
    /// Values mostly step by 50, with Komisyonlar at 125 between Baro and BaroLevhasi. A new item
    /// can take a free number between its neighbours without renumbering the rest. Anasayfa is 1
    /// and Cikis is 1000, and 0 is not named.
    /// </summary>
    public enum EMenu
    {

        Anasayfa=1,
        /// <summary>
        /// Ajanda
        /// </summary>
        Ajanda=50,
        /// <summary>
        /// Baro
        /// </summary>
        Baro=100,

        /// <summary>
        /// Komisyonlar
        /// </summary>
        Komisyonlar=125,
        /// <summary>
        /// Baro Levhası
        /// </summary>
        BaroLevhasi=150,

        /// <summary>
        /// Mahkeme
        /// </summary>
        Mahkeme=200,

        /// <summary>
        /// Duruşma Takip
        /// </summary>
        DurusmaTakip=250,

        /// <summary>
        /// Haberler
        /// </summary>
        Haberler=300,

        /// <summary>
        /// Duyurular
        /// </summary>
        Duyurular=350,
        /// <summary>
        /// Etkinlikler
        /// </summary>
        Etkinlikler=400,

        /// <summary>
        /// Hesaplama Araçları
        /// </summary>
        HesaplamaAraclari=450,

        /// <summary>
        /// İletisim Bilgileri
        /// </summary>
        IletisimBilgileri=500,

        /// <summary>
        /// Mevzuat
        /// </summary>
        Mevzuat=550,

        /// <summary>
        /// Rehber
        /// </summary>
        Rehber=600,

        /// <summary>
        /// Sorgulamalar
        /// </summary>
        Sorgulamalar=650,

        /// <summary>
        /// Stajyer Listesi
        /// </summary>
        StajyerListesi=700,

        /// <summary>
        /// Yayınlar
        /// </summary>
        Yayinlar=750,

        /// <summary>
        /// Ayarlar
        /// </summary>
        Ayarlar=800,

        /// <summary>
        /// Yardım
        /// </summary>
        Yardim=850,

        /// <summary>
        /// Cikis
        /// </summary>
        Cikis = 1000


    }
}
