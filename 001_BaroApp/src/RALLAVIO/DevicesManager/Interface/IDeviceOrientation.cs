/*
 * Device orientation values and the contract for reading the current orientation.
 */
namespace RALLAVIO.DevicesManager.Interface
{
    public enum DeviceOrientations
    {
        Undefined,
        Landscape,
        Portrait
    }

    public interface IDeviceOrientation
    {
        DeviceOrientations GetOrientation();
    }
}
