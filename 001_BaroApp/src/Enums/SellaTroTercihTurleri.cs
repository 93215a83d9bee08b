namespace BaroApp.Enums
{
    /// <summary>
    /// Preference kinds for the bar roster, numbered 1 to 7. Kinds 1 to 6 are visibility settings.
    /// Kind 7 picks the picture source, whose values 6 and 7 line up with SellaTroMobilResimTercihi.
    /// </summary>
    public enum SellaTroTercihTurleri
    {
        /// <summary>
        /// cep telefonu gösterilme tercihi
        /// </summary>
        BaroLevhasiCepTelefonBilgisiGoster=1,
        /// <summary>
        /// Avukat resmi gösterilme tercihi
        /// </summary>
        BaroLevhasiAvukatResimGoster=2,
        /// <summary>
        /// Sicil numarası gösterilme tercihi
        /// </summary>
        BaroLevhasiSicilNumarasiGoster=3,
        /// <summary>
        /// İş telefonu bilgisi gösterilme tercihi
        /// </summary>
        BaroLevhasiIsTelefonBilgisiGoster=4,
        /// <summary>
        /// E-mail bilgisi gösterilme tercihi
        /// </summary>
        BaroLevhasiEMailGoster=5,
        /// <summary>
        /// Baro bilgisi gösterilme tercihi
        /// </summary>
        BaroLevhasiAdresGoster=6,
        /// <summary>
        /// Baro levhasında resim gösterilecekse resmi hangi kaynaktan alınacağını belirten tercih
        /// </summary>
        BaroLevhasiAvukatResimCekilsin = 7

    }
}
