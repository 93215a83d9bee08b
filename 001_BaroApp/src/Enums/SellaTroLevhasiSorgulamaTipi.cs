/*
 * Roster query kinds, with Stajer as 1 and Avukat as 3.
 */
namespace BaroApp.Enums
{
    public enum SellaTroLevhasiSorgulamaTipi
    {
        Avukat = 3,
        Stajer = 1
    }
}
