namespace BaroApp.Enums
{
    /// <summary>
    /// Uyari is 0, so an unset value reads as a warning.
    /// </summary>
    public enum EIslemSonucSimgesi 
    {
            /// <summary>
            /// Uyarı
            /// </summary>
            Uyari = 0,

            /// <summary>
            /// Başarısız
            /// </summary>
            Basarisiz = 1,

            /// <summary>
            /// Başarılı
            /// </summary>
            Basarili = 2,

            /// <summary>
            /// Bilgilendirme
            /// </summary>
            Bilgi = 3
        
    }
}
