/*
 * Property bag of an int AyarlarId and three strings; unset strings stay null and the id reads 0.
 */
namespace BaroApp.Entities
{
    public class AyarlarInfo
    {
        public int AyarlarId { get; set; }
        public string AyarlarIkon { get; set; }
        public string AyarlarYanIkon { get; set; }
        public string AyarlarAdi { get; set; }
    }
}
