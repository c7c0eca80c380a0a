/*
 * Three polarity states: Plus is 0, and Minus and Pause implicitly follow as 1 and 2.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum Polar
    {
        Plus = 0,
        Minus,
        Pause
    }
}
