/*
 * Pool water level states coded 0 to 3, with Error at 3.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum PoolLevels
    {
        NotEnoughWater = 0,
        OK = 1,
        TooMuchWater = 2,
        Error=3
    }
}
