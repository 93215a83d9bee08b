/*
 * Approval states numbered 1 to 3: Onaylandi, Onaylanmadi, Beklemede.
 */
namespace BaroApp.Enums
{
    public enum EOnayDurumu
    {
        Onaylandi=1,
        Onaylanmadi=2,
        Beklemede=3
    }
}
