/*
 * Lists the seven ModesOem values, fixed at codes 0 through 6.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum ModesOem
    {
        XC3 = 0,
        XC3_PH = 1,
        XC3_ORP = 2,
        XC3_LAB = 3,
        FENVEZO = 4,
        BELTAVIK = 5,
        DALRANIA = 6
    }
}
