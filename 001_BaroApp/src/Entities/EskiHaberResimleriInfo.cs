/*
 * Row with a nullable ESKI_HABER_ID and both a RESIM string and a DosyaBase64 ImageSource, which
 * nothing here links.
 */
using Xamarin.Forms;

namespace BaroApp.Entities
{
    public class EskiHaberResimleriInfo
    {
        public int ESKI_HABER_RESIM_ID { get; set; }
        public int YENI_HABER_ID { get; set; }
        public int? ESKI_HABER_ID { get; set; }
        public string RESIM { get; set; }
        public string FORMAT { get; set; }
        public ImageSource DosyaBase64 { get; set; }
    }
}
