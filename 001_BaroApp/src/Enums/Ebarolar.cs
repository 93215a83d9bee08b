/*
 * Two bar associations keyed by the fixed ids 19 and 42.
 */
namespace BaroApp.Enums
{
    public enum EBarolar
    {
        CorumBarosu = 19,
        KonyaBarosu = 42
    }
}
