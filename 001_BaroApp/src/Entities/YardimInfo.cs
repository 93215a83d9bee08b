/*
 * Plain record; IsVisible and AC_KAPAT_IKON are separate, and nothing here updates one when the
 * other changes.
 */
namespace BaroApp.Entities
{
    public class YardimInfo
    {
        public int YARDIM_ID { get; set; }
        public string YARDIM_SORUSU { get; set; }
        public string YARDIM_CEVAP { get; set; }
        public bool IsVisible { get; set; }
        public string AC_KAPAT_IKON { get; set; }
    }
}
