/*
 * Exposes two boolean settings that read and write through ConfigurationController on every
 * access, so this class keeps no state of its own.
 */
using MvvmCross.Core.ViewModels;
using Library_BLE_Xamarin.Controllers;

namespace Library_BLE_Xamarin.ViewModels
{
    public class VelviriaSettingsViewModel : MvxNotifyViewModel
    {
		public bool backgroundStayConnected
        {
            get { return (bool)ConfigurationController.GetProperties("backgroundStayConnected", false); }
            set { ConfigurationController.SetProperties("backgroundStayConnected", value); }
        }
		public bool searchModWifi
		{
			// The stored key is "searchMod", which differs from the property name.
			get { return (bool)ConfigurationController.GetProperties("searchMod", false); }
			set { ConfigurationController.SetProperties("searchMod", value); }
		}
	}
}
