/*
 * A popup page that opens with a scale animation and closes itself ten seconds after appearing.
 * Picking an entry sends a mapped value to the device with the "sd" command, except in demo mode.
 */
namespace Library_Wifi_Xamarin.Components {
    public partial class AutomaticShutdown : global::Rg.Plugins.Popup.Pages.PopupPage {
        
        /// <summary>
        /// The cast expects BindingContext to be an MvxNotifyViewModel; any other non-null context
        /// throws InvalidCastException when this is read.
        /// </summary>
        protected global::Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel bindingContext {
            get {
                return ((global::Library_Wifi_Xamarin.ViewModels.MvxNotifyViewModel)(this.BindingContext));
            }
        }
        
        public AutomaticShutdown() {
            this.InitializeComponent();
            this.Animation = new global::Rg.Plugins.Popup.Animations.ScaleAnimation();
        }
        
        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            this.pickerDefaultTime.SelectedIndexChanged += async (sender, e) =>
            {
                if (!bindingContext.DeviceBleListVM.is_demo_mode)
                    await this.bindingContext?.DeviceBleListVM?.WriteToDeviceZALLAZO("sd", (((global::Xamarin.Forms.Picker)sender).SelectedIndex switch 
                    { 
                        1 => 1,
                        2 => 2,
                        3 => 3,
                        4 => 4,
                        5 => 6,
                        6 => 8,
                        7 => 12,
                        _ => 0,
                    }).ToString() ?? "");
            };
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // Returning false makes this a one-shot timer, and the page removal is started without
            // being awaited.
            Xamarin.Forms.Device.StartTimer(System.TimeSpan.FromMilliseconds(10000), () =>
            {
                Rg.Plugins.Popup.Extensions.NavigationExtension.RemovePopupPageAsync(Navigation, this);
                return false;
            }
            );
        }
        
        protected override void OnDisappearing() {
            base.OnDisappearing();
        }
        
        protected override bool OnBackButtonPressed() {
            return base.OnBackButtonPressed();
        }
        
        protected override bool OnBackgroundClicked() {
            return base.OnBackgroundClicked();
        }
    }
}
