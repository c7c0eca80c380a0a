/*
 * Water level states. None is 0, then Security, Filling and Overflow up to 3.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum WaterLevels
    {
        None = 0,
        Security,
        Filling,
        Overflow,
    }
}
