/*
 * Shows and hides the global loading dialog and runs a watchdog that ends a loading session after
 * about 30 seconds. StartLoading sets MainWifiController.isLoading, replaces the cancellation
 * source and starts StopLoadingIfStuck. StopLoading clears the flag and cancels that source, which
 * ends the watchdog at its next check.
 */
using System.Threading;
using System.Threading.Tasks;
using Library_Wifi_Xamarin.Models;

namespace Library_Wifi_Xamarin.Controllers
{
    public static class LoadingController
    {
        /// <summary>
        /// A new source is created for each loading session, and its token is read by that
        /// session's timeout loop.
        /// </summary>
        private static CancellationTokenSource source = new CancellationTokenSource();

        public static void StartLoading(string msg)
        {
            // In this debug mode only a toast appears, so isLoading stays unchanged and no
            // watchdog starts.
            if (MainWifiController.popupSecretDebugMenu.debug_no_loading)
            {
                MainWifiController.UserDialogs.Toast("Loading : " + msg);
                return;
            }
            if (MainWifiController.UserDialogs == null) return;
            MainWifiController.UserDialogs.ShowLoading(msg);

            MainWifiController.isLoading = true;
            // Cancelling the old source ends any earlier watchdog. The new source must be in place
            // before StopLoadingIfStuck runs, because that method captures the token before its
            // first await.
            source.Cancel();
            source = new CancellationTokenSource();
            StopLoadingIfStuck();
        }

        /// <summary>
        /// With hide set to false the dialog stays on screen, but the flag is cleared and the
        /// watchdog stops.
        /// </summary>
        public static void StopLoading(bool hide = true)
        {
            if (hide)
            {
                MainWifiController.UserDialogs.HideLoading();
            }
            MainWifiController.isLoading = false;
            source.Cancel();
        }

        /// <summary>
        /// As an async void method it hands control back to StartLoading at the first await. On the
        /// 30th one-second tick it stops loading, reports a connection error, disconnects Wi-Fi
        /// devices and then Bluetooth devices, disables the icons and clears both connected
        /// devices.
        /// </summary>
        private static async void StopLoadingIfStuck()
        {
            var i = 0;
            var token = source.Token;

            // Each StartLoading starts its own loop, and every loop stops once its session's
            // token is cancelled or the flag is cleared.
            while (MainWifiController.isLoading && !token.IsCancellationRequested)
            {
                await Task.Delay(1000);
                if (token.IsCancellationRequested) break;
                i++;
                if (i != 30) continue;
                StopLoading();
                MainWifiController.MainPage.DisplayState(MainWifiController.Translator["connection_error"]);
                await MainWifiController.WifiController.DeviceWifiListVM.DisconnectAllWifiDevices();
                await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                MainWifiController.MainPage.IconsDisabled();
                DebugController.PrintToConsole("LoadingController.cs", nameof(StopLoadingIfStuck), "INFOS", nameof(MainWifiController.MainPage.IconsDisabled));
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_off";

                MainWifiController.BleController.ConnectedDevice = null;
                MainWifiController.WifiController.ConnectedDevice = null;
                break;
            }
        }
    }
}
