/*
 * Picture sources 6 and 7, matching the last two EBarotercihSecenekleri values.
 */
namespace BaroApp.Enums
{
    public enum SellaTroMobilResimTercihi
    {
        UHAPtanCek = 6,
        baroKarttanCek = 7
    }
}
