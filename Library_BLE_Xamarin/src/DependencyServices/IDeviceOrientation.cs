/*
 * Declares a per-platform orientation query and the three results it can return.
 */
namespace Library_BLE_Xamarin.DependencyServices
{
    public interface IDeviceOrientation
    {
        // implemented in native
        DeviceOrientations GetOrientation();
    }

    public enum DeviceOrientations
    {
        /// <summary>
        /// Undefined is the default value 0.
        /// </summary>
        Undefined,
        Landscape,
        Portrait
    }
}
