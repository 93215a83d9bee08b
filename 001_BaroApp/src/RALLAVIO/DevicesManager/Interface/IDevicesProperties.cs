/*
 * Async platform contract: one call yields a bool, the other returns no value.
 */
using System.Threading.Tasks;

namespace RALLAVIO.DevicesManager.Interface
{
    public interface IDevicesProperties
    {
        Task<bool> GetDevicesPropertyModel();
        Task SayfaGeriAndroidEvent();
    }
}
