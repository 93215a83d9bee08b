/*
 * Android side of IDevicesProperties: fills the static DevicesPropertiesModel from the activity's
 * display metrics and hands back navigation to AndroidBasePageBackManager. Both methods finish
 * synchronously and return completed tasks, so MainActivity's Wait on GetDevicesPropertyModel
 * cannot block.
 */
using System.Threading.Tasks;
using Android.App;
using RALLAVIO.DevicesManager.Interface;
using RALLAVIO.DevicesManager.Model;

namespace BaroApp.Droid.DevicesManager
{
    public class DevicesProperties : IDevicesProperties
    {
        private readonly Activity activity;

        public DevicesProperties(Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Copies the activity's display metrics into DevicesPropertiesModel.
        /// </summary>
        public Task<bool> GetDevicesPropertyModel()
        {
            var metrics = activity.Resources.DisplayMetrics;
            // Density is the scale over 160 dpi, so a 480 dpi screen gives 3.0.
            DevicesPropertiesModel.Density = metrics.Density;
            DevicesPropertiesModel.WidthPixels = metrics.WidthPixels;
            DevicesPropertiesModel.HeightPixels = metrics.HeightPixels;
            DevicesPropertiesModel.XDpi = metrics.Xdpi;
            DevicesPropertiesModel.YDpi = metrics.Ydpi;
            return Task.FromResult(true);
        }

        public Task SayfaGeriAndroidEvent()
        {
            new AndroidBasePageBackManager().sayfaGeriAndroid();
            return Task.CompletedTask;
        }
    }
}
