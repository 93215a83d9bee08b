using Xamarin.Forms;

namespace BaroApp.Entities
{
    /// <summary>
    /// One contracted institution with its description and logo. AvatarBase64Img is built for
    /// display from the MobilAvatarBase64 string.
    /// </summary>
    public class AnlasmaliKurumlarInfo
    {
        public string ANLASMA_ACIKLAMA { get; set; }
        public string MobilAvatarBase64 { get; set; }
        public ImageSource AvatarBase64Img { get; set; }
    }
}
