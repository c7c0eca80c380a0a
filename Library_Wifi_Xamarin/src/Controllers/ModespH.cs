/*
 * Lists four pH modes with explicit codes 0 to 3, OFF being 0.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum ModespH
    {
        OFF = 0,
        ON = 1,
        pH_minus = 2,
        pH_plus = 3
    }
}
