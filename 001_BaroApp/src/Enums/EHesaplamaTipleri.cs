/*
 * Numbers the six calculation tools, starting at 1 for VekaletUcreti.
 */
namespace BaroApp.Enums
{
    public enum EHesaplamaTipleri
    {
        VekaletUcreti = 1,

        FaizHesabi = 2,

        IcraTakipHarci = 3,

        SerbestMeslekMakbuzu = 4,

        DavaHarciveGiderAvansi = 5,

        TakipBorcu = 6
    }
}
