/*
 * Lists the three ORP modes: OFF 0, MANU 1 and REG 2.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum ModesORP
    {
        OFF = 0,
        MANU = 1,
        REG = 2
    }

}
