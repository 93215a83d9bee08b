namespace BaroApp.Enums
{
    /// <summary>
    /// 1 and 2 are visibility choices. 6 and 7 are picture sources and match
    /// SellaTroMobilResimTercihi.
    /// </summary>
    public enum EBarotercihSecenekleri
    {
        HerkeseGosterilsin = 1,
        SadeceLoginOlanKisilereGosterilsin = 2,
        UhaptanCekilsin = 6,
        BaroKarttanCekisin = 7
    }
}
