/*
 * Forwards device-property requests to an injected IDevicesProperties implementation and hands its
 * tasks back unchanged.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using RALLAVIO.DevicesManager.Interface;
using RALLAVIO.DevicesManager.Model;

namespace RALLAVIO.DevicesManager.Manager
{
    public class MDevicesProperties
    {
        private IDevicesProperties servis;
        /// <summary>
        /// The service is stored without a null check, so a null service fails only when a method
        /// is first called.
        /// </summary>
        public MDevicesProperties(IDevicesProperties _servis)
        {
            servis = _servis;
        }
        public Task<bool> GetDevicesPropertyModel()
        {
            return servis.GetDevicesPropertyModel();
        }
        public Task SayfaGeriAndroidEvent()
        {
            return servis.SayfaGeriAndroidEvent();
        }
    }
}
