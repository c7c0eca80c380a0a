/*
 * Names four Aux1 roles with explicit codes 0 to 3.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum Aux1
    {
        Aux1 = 0,
        Treatment = 1,
        Heater = 2,
        Cleaner = 3
    }
}
