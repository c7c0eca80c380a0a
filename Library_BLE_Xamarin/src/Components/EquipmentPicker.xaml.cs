/*
 * List of devices in which selecting an item hands the selected DeviceDetailViewModel to
 * DeviceListVM.HandleSelectedDevice on the bound MvxNotifyViewModel.
 */
using System;
#region

using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.ViewModels.BLE;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace Library_BLE_Xamarin.Components
{
    public partial class EquipmentPicker : ListView
    {
        protected MvxNotifyViewModel bindingContext => (MvxNotifyViewModel)base.BindingContext;
        public EquipmentPicker()
        {
            InitializeComponent();

            ItemSelected += async (sender, e) =>
            {
                // The null check skips selection events raised when the selection is cleared.
                if (SelectedItem != null) await bindingContext.DeviceListVM.HandleSelectedDevice((DeviceDetailViewModel)SelectedItem);
            };
        }
    }
}
