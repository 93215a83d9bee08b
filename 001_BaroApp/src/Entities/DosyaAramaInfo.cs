/*
 * Holds an int KayitID and a string Parametre, with no logic.
 */
namespace BaroApp.Entities
{
    public class DosyaAramaInfo
    {
        public int KayitID { get; set; }
        public string Parametre { get; set; }
    }
}
