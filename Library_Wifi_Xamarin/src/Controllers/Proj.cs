/*
 * Four Proj kinds with explicit codes 0 to 3, Mono being 0.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum Proj
    {
        Mono = 0,
        ToggleSwitch =1,
        RC = 2,
        RCplus = 3
    }
}
