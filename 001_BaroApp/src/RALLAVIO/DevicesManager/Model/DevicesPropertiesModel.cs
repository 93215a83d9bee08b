using Xamarin.Forms;

namespace RALLAVIO.DevicesManager.Model
{
    /// <summary>
    /// Static, so one set of device metrics is shared by the whole app and stays zero until
    /// something assigns it.
    /// </summary>
    public class DevicesPropertiesModel
    {
        public static decimal Density { get; set; }
        public static decimal WidthPixels { get; set; }
        public static decimal HeightPixels { get; set; }
        public static decimal HeightDpi { get; set; }
        public static decimal WidthDpi { get; set; }
        public static decimal XDpi { get; set; }
        public static decimal YDpi { get; set; }
    }
}
