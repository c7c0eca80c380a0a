/*
 * Loads a device's BLE services and keeps one ServiceDetailViewModel for each kind of service the
 * app handles. The ZALLAZO detail view model comes from the caller, while the MLDP, device-info
 * and GAP ones are created here.
 */
using System;
using Plugin.BLE.Abstractions.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;
using Acr.UserDialogs;
using Library_BLE_Xamarin.Controllers;
using Plugin.BLE.Abstractions;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class ServiceListViewModel : BaseViewModel
	{
		public IList<IService> Services { get; private set; }

		//Objects
		public ServiceDetailViewModel serviceZALLAZO { get; set; }
		public ServiceDetailViewModel serviceMLDP { get; private set; }
		public ServiceDetailViewModel serviceDeviceInfo { get; private set; }
		public ServiceDetailViewModel serviceGAP { get; private set; }

		/// <summary>
		/// The passed-in view model is shared with the caller. The other three are new, empty
		/// instances.
		/// </summary>
		public ServiceListViewModel(ServiceDetailViewModel _serviceccei)
		{
			this.serviceZALLAZO = _serviceccei;
			serviceMLDP = new ServiceDetailViewModel();
			serviceDeviceInfo = new ServiceDetailViewModel();
            serviceGAP = new ServiceDetailViewModel();
        }

		/// <summary>
		/// On failure the error goes to a toast, and Services keeps its previous value with no
		/// change notification.
		/// </summary>
		public async Task LoadServices(IDevice device)
		{
            try
            {
                Services = await device.GetServicesAsync();
                // Needed because the setter is a plain auto-property that does not notify on its
                // own.
                RaisePropertyChanged(() => Services);
            }
            catch (Exception e)
            {
                Library_BLE_Xamarin.Controllers.MainController.UserDialogs.Toast("Problem to get services: " + e.Message);
            }
		}
    }
}
