/*
 * Base class giving derived types a basariDurumu bool, a mesaj string and an untyped Veri.
 */
namespace BaroApp.Entities
{
    public class SonucInfo
    {
        public bool basariDurumu { get; set; }
        public string mesaj { get; set; }
        public object Veri { get; set; }
    }
}
