/*
 * Lets the user rename the connected Bluetooth LE device by writing the text they enter to the
 * standard Generic Access service's Device Name characteristic. When the popup appears, the entry
 * is filled with the device's current name; Change writes the UTF-8 bytes and Cancel writes
 * nothing. Either button closes every open popup.
 */
using System;
using System.Text;
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ChangeNamePopup : PopupPage
  {
    public ChangeNamePopup()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Closes every popup on the stack without writing to the device.
    /// </summary>
    private async void OnButtonCancelClicked(object sender, EventArgs args)
    {
      await Navigation.PopAllPopupAsync();
    }

    private async void OnButtonChangeClicked(object sender, EventArgs args)
    {
      try
      {
        // Both lookups use the standard Bluetooth SIG UUIDs for Generic Access and Device Name,
        // fetched on each click rather than cached.
        var service = await MainWifiController.BleController.ConnectedDevice.Device.GetServiceAsync(new Guid("00001800-0000-1000-8000-00805f9b34fb"));
        var name_characteristic = await service.GetCharacteristicAsync(new Guid("00002a00-0000-1000-8000-00805f9b34fb"));
        string text = new_name.Text;
        // An empty entry gives a zero-length array, which is written as is; a null Text makes
        // GetBytes throw, which the catch below handles.
        byte[] byte_array = Encoding.UTF8.GetBytes(text);
        await name_characteristic.WriteAsync(byte_array);
      }
      catch (Exception e)
      {
        // Any failure in the service lookup, the characteristic lookup, encoding or the write is
        // logged and passed to ShowError with 2000.
        DebugController.PrintToConsole(GetType().Name, "OnButtonChangeClicked", "CATCH", "e", e);
        MainWifiController.UserDialogs.ShowError(e.Message, 2000);
      }
      // Runs after success or failure, so the popup closes either way.
      await Navigation.PopAllPopupAsync();
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      // Refills the entry with the device's current name each time the popup appears, replacing
      // any earlier edit.
      new_name.Text = MainWifiController.BleController.ConnectedDevice.Name;
    }

    /// <summary>
    /// This and the overrides below only forward to the base class.
    /// </summary>
    protected override void OnDisappearing()
    {
      base.OnDisappearing();
    }

    protected override void OnAppearingAnimationBegin()
    {
      base.OnAppearingAnimationBegin();
    }

    protected override void OnAppearingAnimationEnd()
    {
      base.OnAppearingAnimationEnd();
    }

    protected override void OnDisappearingAnimationBegin()
    {
      base.OnDisappearingAnimationBegin();
    }

    protected override void OnDisappearingAnimationEnd()
    {
      base.OnDisappearingAnimationEnd();
    }

    protected override System.Threading.Tasks.Task OnAppearingAnimationBeginAsync()
    {
      return base.OnAppearingAnimationBeginAsync();
    }

    protected override System.Threading.Tasks.Task OnAppearingAnimationEndAsync()
    {
      return base.OnAppearingAnimationEndAsync();
    }

    protected override System.Threading.Tasks.Task OnDisappearingAnimationBeginAsync()
    {
      return base.OnDisappearingAnimationBeginAsync();
    }

    protected override System.Threading.Tasks.Task OnDisappearingAnimationEndAsync()
    {
      return base.OnDisappearingAnimationEndAsync();
    }

    protected override bool OnBackButtonPressed()
    {
      return base.OnBackButtonPressed();
    }

    protected override bool OnBackgroundClicked()
    {
      return base.OnBackgroundClicked();
    }
  }
}
