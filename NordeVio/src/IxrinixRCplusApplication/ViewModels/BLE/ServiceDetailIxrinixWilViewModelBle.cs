/*
 * Replaces the four characteristic view models of the BLE service detail with the device-specific
 * subclasses in this folder, so these classes handle the characteristics. After each service
 * update the loading indicator is cleared.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.BLE;

namespace IxrinixRCplusApplication.ViewModels.BLE
{
    /// <summary>
    /// Builds the BLE service using the IxrinixWil-specific characteristic view models.
    /// </summary>
    public class ServiceDetailIxrinixWilViewModelBle : ServiceDetailViewModel
    {
        public ServiceDetailIxrinixWilViewModelBle()
        {
            characteristicListVM.Characteristic1 = new Characteristic1IxrinixWilViewModelBle();
            characteristicListVM.Characteristic2 = new Characteristic2IxrinixWilViewModelBle();
            characteristicListVM.Characteristic3 = new Characteristic3IxrinixWilViewModelBle();
            characteristicListVM.Characteristic4 = new Characteristic4IxrinixWilViewModelBle();
        }
        /// <summary>
        /// The loading indicator is stopped only after the base update has returned.
        /// </summary>
        public override void Update()
        {
            base.Update();
            LoadingController.StopLoading();
        }
    }
}
