/*
 * Shows or hides this light panel's icon groups according to the projection mode read from the BLE
 * characteristics, and turns taps on some icons into Wi-Fi writes. The constructor links the two
 * time pickers, attaches the write-on-tap handlers and, when the debug flag is set, makes every
 * optional element visible. updateLights caches the last mode and EC_PROJ flag and rebuilds
 * visibility only when either changes. In RCplus mode a fresh tap recognizer is attached that
 * flips the panel between its folded and unfolded states.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;



using Library_Wifi_Xamarin.Components;

using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Xamarin.Essentials;
using Device = Xamarin.Forms.Device;
using Acr.UserDialogs;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Lights : BaseGrid
    {

        /// <summary>
        /// Last M2B_PRJ value applied, used by updateLights to skip redundant refreshes.
        /// </summary>
        Proj last_M2B_PRJ;

        bool last_EC_PROJ;
        /// <summary>
        /// Recognizer currently attached for RCplus folding; kept so updateLights can detach it
        /// before a replacement is attached.
        /// </summary>
        TapGestureRecognizer tgr_rcplus_fold;


        public Lights()
        {
            InitializeComponent();

            (PickerTimeSpan_lights_on).PickerOn = PickerTimeSpan_lights_on;
            (PickerTimeSpan_lights_on).PickerOff = PickerTimeSpan_lights_off;
            (PickerTimeSpan_lights_off).PickerOn = PickerTimeSpan_lights_on;
            (PickerTimeSpan_lights_off).PickerOff = PickerTimeSpan_lights_off;


            // Each icon gets its own handler that sends the paired string through
            // WriteToDeviceZALLAZO under "cn".
            CreateEventChangeColor(ts_next, "3");
            CreateEventChangeColor(rc_next, "3");
            CreateEventChangeColor(rc_previous, "4");
            CreateEventChangeColor(rc_playpause, "2");
            CreateEventChangeColor(rc_reset, "5");

            // Initial visibility only; a later updateLights call can hide these again depending on
            // the mode.
            if (MainWifiController.popupSecretDebugMenu.debug_show_everything)
            {
                ComponantA.IsVisible = true;
                ComponantB.IsVisible = true;
                ComponantC.IsVisible = true;
                ComponantD.IsVisible = true;
                LightFoldUnfold.IsVisible = true;
                LightUnfold.IsVisible = true;
                LightFold.IsVisible = true;
                rcplus_icons.IsVisible = true;
                ts_icons.IsVisible = true;
                rc_icons.IsVisible = true;
            }



        }

        protected override void updateLights() {

            // Both values must match the cache to return early, so a change in either one alone
            // still triggers a full refresh.
            if (this.last_M2B_PRJ == this.bindingContext?.DeviceBleListVM?.Characteristic4?.M2B_PRJ
                && this.last_EC_PROJ == this.bindingContext?.DeviceBleListVM?.Characteristic2.EC_PROJ) {
                return;
            }
            this.last_M2B_PRJ = this.bindingContext.DeviceBleListVM.Characteristic4.M2B_PRJ;
            this.last_EC_PROJ = this.bindingContext.DeviceBleListVM.Characteristic2.EC_PROJ;

            (this.image_light.GestureRecognizers).Remove(this.tgr_rcplus_fold);
            (this.LightFoldUnfold.GestureRecognizers).Remove(this.tgr_rcplus_fold);
            // Each handled mode sets every icon group explicitly, so nothing shown by an earlier
            // mode stays visible.
            switch(this.last_M2B_PRJ) {
                case Proj.RCplus:
                    rcplus_icons.IsVisible = false;
                    rc_icons.IsVisible = false;
                    ts_icons.IsVisible = false;
                    LightFoldUnfold.IsVisible = true;
                    // The previous recognizer was removed just above, so a single tap toggles the
                    // panel only once.
                    this.tgr_rcplus_fold = CreateRCplusAnimation();

                    break;
                case Proj.ToggleSwitch:
                    rcplus_icons.IsVisible = false;
                    rc_icons.IsVisible = false;
                    LightFoldUnfold.IsVisible = false;

                    // In ToggleSwitch mode, ts_icons is visible exactly when EC_PROJ is true.
                    if(this.bindingContext.DeviceBleListVM.Characteristic2.EC_PROJ) {
                        this.ts_icons.IsVisible = true;
                    } else {
                        this.ts_icons.IsVisible = false;
                    }

                    break;

                case Proj.Mono:
                    rcplus_icons.IsVisible = false;
                    rc_icons.IsVisible = false;
                    ts_icons.IsVisible = false;
                    LightFoldUnfold.IsVisible = false;
                    break;
                // Any other mode keeps whatever visibility the elements already have.
                default:
                    break;
            }
        }


        /// <summary>
        /// Builds a tap handler, attaches it to both the light image and the fold area, and returns
        /// it so the caller can store it for later removal.
        /// </summary>
        TapGestureRecognizer CreateRCplusAnimation() {
            TapGestureRecognizer tgr = new TapGestureRecognizer { NumberOfTapsRequired = 1 };

            tgr.Tapped += (object sender, EventArgs args) => {
                // Trace: when LightUnfold is showing, a tap shows LightFold and rcplus_icons; the
                // next tap restores LightUnfold and hides rcplus_icons.
                if (LightUnfold.IsVisible) {
                    LightUnfold.IsVisible = false;
                    LightFold.IsVisible = true;
                    rcplus_icons.IsVisible = true;
                } else {
                    LightUnfold.IsVisible = true;
                    LightFold.IsVisible = false;
                    rcplus_icons.IsVisible = false;
                }
            };
            image_light.GestureRecognizers.Add(tgr);
            LightFoldUnfold.GestureRecognizers.Add(tgr);
            return tgr;
        }


        /// <summary>
        /// Adds a single-tap handler to icon that writes the given color string to the device.
        /// </summary>
        public void CreateEventChangeColor(View icon, String color)
        {
            String MethodName = "CreateEventChangeColor";
            TapGestureRecognizer t = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            t.Tapped += async (object sender, EventArgs args) =>
            { 
                // AllowOneWrite runs before every tap-triggered write.
                MainWifiController.MainPage.AllowOneWrite();
                DebugController.PrintToConsole(this.GetType().Name, MethodName, "INFOS", "touched", MainWifiController.MainPage.touched);

                DebugController.PrintToConsole(this.GetType().Name, MethodName, "INFOS", "WriteToDeviceZALLAZO");
                MainWifiController.MainPage.bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("cn", color);
            };

            icon.GestureRecognizers.Add(t);
        }

        /// <summary>
        /// Focus event handler that makes the same AllowOneWrite call the tap handlers make.
        /// </summary>
        private void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            MainWifiController.MainPage.AllowOneWrite();
        }

    }
}
