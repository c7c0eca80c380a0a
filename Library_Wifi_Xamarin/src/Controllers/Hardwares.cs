/*
 * Lists hardware models. Demo is 0 and the rest count up to Windy at 8.
 */
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.Controllers
{
    public enum Hardwares
    {
        Demo = 0,
        Meteor,
        Elysa,
        IxrinixRCplus,
        XC,
        Orpheo,
        ControlBrite,
        IxrinixRcPlusWifi,
        Windy
    }
}
