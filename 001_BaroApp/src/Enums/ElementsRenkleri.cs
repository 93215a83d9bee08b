namespace BaroApp.Enums
{
    /// <summary>
    /// SecimYok is 0, the default. RallavioCheckBox shows the same image for every value.
    /// </summary>
    public enum ElementsRenkleri
    {
        SecimYok = 0,
        Beyaz=1,
        Siyah=2
 
    }
}
