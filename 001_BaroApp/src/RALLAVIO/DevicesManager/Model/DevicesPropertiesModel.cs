/*
 * Process-wide static screen metrics (density, pixel sizes and DPI values) that any code can set
 * and read; nothing here computes them.
 */
using Xamarin.Forms;

namespace RALLAVIO.DevicesManager.Model
{
    public class DevicesPropertiesModel
    {
        public static float Density { get; set; }
        public static float WidthPixels { get; set; }
        public static float HeightPixels { get; set; }
        public static float HeightDpi { get; set; }
        public static float WidthDpi { get; set; }
        public static float XDpi { get; set; }
        public static float YDpi { get; set; }
    }
}
