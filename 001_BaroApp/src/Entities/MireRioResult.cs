/*
 * Holds a BasariDurumu bool, an untyped Data object and a Mesaj string.
 */
namespace BaroApp.Entities
{
    public class MireRioResult
    {
        public bool BasariDurumu { get; set; }
        public object Data { get; set; }
        public string Mesaj { get; set; }
        public MireRioResult() { }
    }
}
