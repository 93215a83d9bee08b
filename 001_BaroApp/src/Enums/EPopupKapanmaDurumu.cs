/*
 * Popup state, with 0 when closed and 1 while open.
 */
namespace BaroApp.Enums
{
    public enum EPopupKapanmaDurumu
    {
        Kapatildi=0,
        Acik=1
    }
}
