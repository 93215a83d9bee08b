/*
 * Publication kinds numbered 1 to 3: Dergi, Bulten and EBulten.
 */
namespace BaroApp.Enums
{
    public enum EYayinlarTipi
    {
        Dergi=1,
        Bulten=2,
        EBulten=3
    }
}
