/*
 * Lists operating modes with fixed codes 0 to 5, ON being 0.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum ModesFct
    {
        ON = 0,
        OFF = 1,
        PROG = 2,
        AUTO = 3,
        CHOC = 4,
        REG = 5
    }
}
