/*
 * Enumerates firmware versions v0, v1 and v2, valued 0, 1 and 2.
 */
namespace Library_BLE_Xamarin.Controllers
{
    public enum FirmwareVersions
    {
        v0 = 0,
        v1,
        v2
    }

}
