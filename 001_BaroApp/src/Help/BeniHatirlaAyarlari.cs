using Xamarin.Essentials;

namespace BaroApp.Help
{
    /// <summary>
    /// Login flags kept in the device preferences, so they survive a restart of the app. Both are
    /// false until they are first set.
    /// </summary>
    public static class BeniHatirlaAyarlari
    {
        public static bool kullaniciGirisYaptiMi
        {
            get { return Preferences.Get(nameof(kullaniciGirisYaptiMi), false); }
            set { Preferences.Set(nameof(kullaniciGirisYaptiMi), value); }
        }

        /// <summary>
        /// Whether the login page fills its fields with the stored credentials.
        /// </summary>
        public static bool BeniHatirlaAktifMi
        {
            get { return Preferences.Get(nameof(BeniHatirlaAktifMi), false); }
            set { Preferences.Set(nameof(BeniHatirlaAktifMi), value); }
        }
    }
}
