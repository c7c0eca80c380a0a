/*
 * Builds a settings grid: it pairs its on/off time pickers, makes taps on heater_minus and
 * heater_plus send an "st" write with the current half-degree setpoint stepped by one, and reveals
 * hidden components when a debug flag is set. Each write path calls AllowOneWrite on the main page
 * first.
 */
using System;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meteor_Xamarin.Components
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Aux1 : BaseGrid
    {
        
        public Aux1() {
            // Captured by the tap lambdas below so their log lines name the constructor.
            string MethodName = nameof(Aux1);

            InitializeComponent();
            
            // Each picker gets references to both members of its on/off pair.
            PickerTimeSpan_aux1_on.PickerOn = PickerTimeSpan_aux1_on;
            PickerTimeSpan_aux1_on.PickerOff = PickerTimeSpan_aux1_off;

            PickerTimeSpan_aux1_off.PickerOn = PickerTimeSpan_aux1_on;
            PickerTimeSpan_aux1_off.PickerOff = PickerTimeSpan_aux1_off;
            
            PickerTimeSpan_aux1_on2.PickerOn = PickerTimeSpan_aux1_on2;
            PickerTimeSpan_aux1_on2.PickerOff = PickerTimeSpan_aux1_off;

            {
                TapGestureRecognizer controlTap = new TapGestureRecognizer {
                    NumberOfTapsRequired = 1
                };
                controlTap.Tapped += async (sender, args) => {
                    DebugController.PrintToConsole(this.GetType().FullName, MethodName, "INFOS", "WriteToDeviceZALLAZO 1");
                    // Called right before the write on every tap, so each tap pairs one
                    // AllowOneWrite call with one write.
                    MainWifiController.MainPage.AllowOneWrite();
                    // Reads the setpoint at tap time and subtracts one; with set_temp_half_degrees
                    // at 40 this sends "39".
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("st", (MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic2.set_temp_half_degrees - 1).ToString());
                };
                heater_minus.GestureRecognizers.Add(controlTap);
            }
			
            {
                TapGestureRecognizer controlTap = new TapGestureRecognizer {
                    NumberOfTapsRequired = 1
                };
                controlTap.Tapped += async (sender, args) => {
                    DebugController.PrintToConsole(this.GetType().FullName, MethodName, "INFOS", "WriteToDeviceZALLAZO 2");
                    MainWifiController.MainPage.AllowOneWrite();
                    // Same as the minus handler but adds one, so 40 sends "41".
                    await MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("st", (MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic2.set_temp_half_degrees + 1).ToString());
                };
                heater_plus.GestureRecognizers.Add(controlTap);
            }

            // Runs once at construction; a later change to the flag does not affect this instance,
            // and when false, visibility stays as the markup set it.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything) {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                heater_minus.IsVisible = true;
                ComponantD.IsVisible = true;
                heater_plus.IsVisible = true;
                ComponantF.IsVisible = true;
                ComponantG.IsVisible = true;
                ComponantH.IsVisible = true;
                ComponantI.IsVisible = true;
            }
        }
        
        
        /// <summary>
        /// Its signature fits a focus event handler.
        /// </summary>
        private void AllowWrite(object sender, FocusEventArgs focusEventArgs) {
            MainWifiController.MainPage.AllowOneWrite();
        }
    }
}
