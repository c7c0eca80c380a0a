/*
 * Lists cell types. NoCell is 0, then ZLC, TCELL and XCELL up to 3.
 */
namespace Library_Wifi_Xamarin.Controllers
{
    public enum ModesXlc
    {
        NoCell = 0,
        ZLC = 1,
        TCELL = 2,
        XCELL = 3
    }
}
