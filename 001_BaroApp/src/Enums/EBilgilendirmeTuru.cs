/*
 * Numbers the three notice kinds: Haber, Duyuru and Etkinlik.
 */
namespace BaroApp.Enums
{
    public enum EBilgilendirmeTuru
    {
        Haber = 1,
        Duyuru = 2,
        Etkinlik = 3
    }
}
