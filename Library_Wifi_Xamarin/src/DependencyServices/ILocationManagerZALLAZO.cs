/*
 * Platform contract for enabling GPS, supplied through Xamarin.Forms DependencyService
 * registration.
 */
namespace Library_Wifi_Xamarin.DependencyServices
{
    public interface ILocationManagerZALLAZO
    {
        void EnableGPS();
    }
}
