/*
 * Loads the GATT service list of a BLE device into a bindable list and keeps four service detail
 * view models next to it. One of these four comes from the caller and the other three start empty.
 * LoadServices awaits the device's service discovery, stores the result and raises a change
 * notification for Services. A failure is reported and logged instead of being passed to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;

using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public class ServiceListViewModel : BaseViewModel
    {
        public IList<IService> Services { get; private set; }
        public ServiceDetailViewModel serviceZALLAZO { get; set; }
        public ServiceDetailViewModel serviceMLDP { get; private set; }
        public ServiceDetailViewModel serviceDeviceInfo { get; private set; }
        public ServiceDetailViewModel serviceGAP { get; private set; }

        /// <summary>
        /// The caller's view model is stored as given and is not copied; the other three are new,
        /// so each list has its own empty instances.
        /// </summary>
        public ServiceListViewModel(ServiceDetailViewModel _serviceccei)
        {
            serviceZALLAZO = _serviceccei;
            serviceMLDP = new ServiceDetailViewModel();
            serviceDeviceInfo = new ServiceDetailViewModel();
            serviceGAP = new ServiceDetailViewModel();
        }

        public async Task LoadServices(IDevice device)
        {
            string lbr_MethodName = nameof(LoadServices);

            try
            {
                DebugController.PrintToConsole(GetType().Name, lbr_MethodName, "INFOS", "START GetServicesAsync");

                // Services is null until the first successful load; if this await throws, the
                // assignment is skipped and the earlier list stays in place.
                Services = await device.GetServicesAsync();

                DebugController.PrintToConsole(GetType().Name, lbr_MethodName, "INFOS", "FINISH GetServicesAsync");

                DebugController.PrintToConsole(GetType().Name, lbr_MethodName, "INFOS", "START RaisePropertyChanged");

                RaisePropertyChanged(() => Services);

                DebugController.PrintToConsole(GetType().Name, lbr_MethodName, "INFOS", "FINISH RaisePropertyChanged");
            }
            catch (Exception exception)
            {
                // The exception is not rethrown, so the awaited task still completes normally. A
                // caller can spot the failure only because Services is unchanged.
                AppCenterController.SendInformationToAppCenterAsync(exception);

                DebugController.PrintToConsole(GetType().Name, lbr_MethodName, "CATCH", "exception.Message", exception);
            }
        }
    }
}
