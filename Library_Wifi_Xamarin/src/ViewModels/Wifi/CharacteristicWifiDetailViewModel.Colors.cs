/*
 * Holds the color-selection and icon state for the Wi-Fi characteristic detail view model. Setting
 * color_nr raises change notifications for isColorSequence and for every swatch property, and each
 * swatch asks GetSelectedColor whether its color code is the current one. updatePowerLightIcon
 * turns a raw "FF"/"FE" power code in PowerLightIcon into an icon name and enables or disables the
 * main page icons to match. LightIcon works out its icon name from color_nr and the projector type
 * of the device list's first characteristic. The remaining properties store a value and raise
 * PropertyChanged only when it changes.
 */
using System;
using Acr.UserDialogs;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using XLabs.Ioc;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the current color code as a double; the swatch getters and LightIcon read it
        /// through its string form. Changing it does not refresh LightIcon, which is only
        /// recalculated when its own setter runs.
        /// </summary>
        public double color_nr
        {
            get { return _color_nr; }

            set
            {
                // Skipping an unchanged value avoids firing about thirty notifications, which
                // would redraw every swatch for nothing.
                if (!value.Equals(_color_nr))
                {
                    _color_nr = value;
                    this.RaisePropertyChanged(() => color_nr);
                    // isColorSequence and the backgroundcolor_* properties have no setters or
                    // backing fields of their own, so bindings only learn they have changed
                    // through these notifications.
                    this.RaisePropertyChanged(() => isColorSequence);

                    this.RaisePropertyChanged(() => backgroundcolor_white);
                    this.RaisePropertyChanged(() => backgroundcolor_white_warm);
                    this.RaisePropertyChanged(() => backgroundcolor_blue_deep);
                    this.RaisePropertyChanged(() => backgroundcolor_blue_lagoon);
                    this.RaisePropertyChanged(() => backgroundcolor_cyan);
                    this.RaisePropertyChanged(() => backgroundcolor_purple);
                    this.RaisePropertyChanged(() => backgroundcolor_magenta);
                    this.RaisePropertyChanged(() => backgroundcolor_pink);
                    this.RaisePropertyChanged(() => backgroundcolor_red);
                    this.RaisePropertyChanged(() => backgroundcolor_orange);
                    this.RaisePropertyChanged(() => backgroundcolor_green_emerald);
                    this.RaisePropertyChanged(() => backgroundcolor_favorite_color);
                    this.RaisePropertyChanged(() => backgroundcolor_fast_gradient);
                    this.RaisePropertyChanged(() => backgroundcolor_slow_rainbow);
                    this.RaisePropertyChanged(() => backgroundcolor_colors_parade);
                    this.RaisePropertyChanged(() => backgroundcolor_techno_rhythm);
                    this.RaisePropertyChanged(() => backgroundcolor_blue_variations);
                    this.RaisePropertyChanged(() => backgroundcolor_random_colors);
                    this.RaisePropertyChanged(() => backgroundcolor_random_parade);
                    this.RaisePropertyChanged(() => backgroundcolor_freeze_color);

                    this.RaisePropertyChanged(() => backgroundcolor_american);
                    this.RaisePropertyChanged(() => backgroundcolor_sam);
                    this.RaisePropertyChanged(() => backgroundcolor_romance);
                    this.RaisePropertyChanged(() => backgroundcolor_royal);
                    this.RaisePropertyChanged(() => backgroundcolor_carribean);
                    this.RaisePropertyChanged(() => backgroundcolor_party);
                    this.RaisePropertyChanged(() => backgroundcolor_california);
                }
            }
        }

        /// <summary>
        /// True only when color_nr is one of the sequence codes 16 through 22. Freeze color (26)
        /// and the single colors (0–11) return false.
        /// </summary>
        public bool isColorSequence
        {
            get
            {
                int[] array = { 16, 17, 18, 19, 20, 21, 22 };

                foreach (int value in array)
                {
                    // The int is widened to double and compared exactly, so 18.0 matches but 18.5
                    // matches nothing and the result is false.
                    if (color_nr == value)
                        return true;
                }

                return false;
            }
        }



        /// <summary>
        /// Each swatch passes its color code as a string, and it shows the highlight color only
        /// while that code is the current color_nr.
        /// </summary>
        public Color backgroundcolor_white { get { return GetSelectedColor("1"); } }
        public Color backgroundcolor_white_warm { get { return GetSelectedColor("0"); } }
        public Color backgroundcolor_blue_deep { get { return GetSelectedColor("2"); } }
        public Color backgroundcolor_blue_lagoon { get { return GetSelectedColor("3"); } }
        public Color backgroundcolor_cyan { get { return GetSelectedColor("4"); } }
        public Color backgroundcolor_purple { get { return GetSelectedColor("5"); } }
        public Color backgroundcolor_magenta { get { return GetSelectedColor("6"); } }
        public Color backgroundcolor_pink { get { return GetSelectedColor("7"); } }
        public Color backgroundcolor_red { get { return GetSelectedColor("8"); } }
        public Color backgroundcolor_orange { get { return GetSelectedColor("9"); } }
        public Color backgroundcolor_green_emerald { get { return GetSelectedColor("10"); } }
        public Color backgroundcolor_favorite_color { get { return GetSelectedColor("11"); } }

        public Color backgroundcolor_fast_gradient { get { return GetSelectedColor("16"); } }
        public Color backgroundcolor_slow_rainbow { get { return GetSelectedColor("17"); } }
        public Color backgroundcolor_colors_parade { get { return GetSelectedColor("18"); } }
        public Color backgroundcolor_techno_rhythm { get { return GetSelectedColor("19"); } }
        public Color backgroundcolor_blue_variations { get { return GetSelectedColor("20"); } }
        public Color backgroundcolor_random_colors { get { return GetSelectedColor("21"); } }
        public Color backgroundcolor_random_parade { get { return GetSelectedColor("22"); } }

        public Color backgroundcolor_freeze_color { get { return GetSelectedColor("26"); } }

        /// <summary>
        /// These reuse codes 16–22 from the sequence group above. When color_nr is 18, for example,
        /// both backgroundcolor_colors_parade and backgroundcolor_romance return the highlight
        /// color.
        /// </summary>
        public Color backgroundcolor_american { get { return GetSelectedColor("16"); } }
        public Color backgroundcolor_sam { get { return GetSelectedColor("17"); } }
        public Color backgroundcolor_romance { get { return GetSelectedColor("18"); } }
        public Color backgroundcolor_royal { get { return GetSelectedColor("19"); } }
        public Color backgroundcolor_carribean { get { return GetSelectedColor("20"); } }
        public Color backgroundcolor_party { get { return GetSelectedColor("21"); } }
        public Color backgroundcolor_california { get { return GetSelectedColor("22"); } }

        /// <summary>
        /// Returns the highlight color for the swatch whose code matches color_nr, and Transparent
        /// for every other swatch.
        /// </summary>
        private Color GetSelectedColor(string color)
        {
            // The match is made on text, not numbers: a whole double such as 9 formats as "9" and
            // matches, while a fractional value formats with a decimal separator and matches no
            // swatch. The && short-circuits, so EC_PROJ is read only for the matching code, and
            // when EC_PROJ is false every swatch is transparent.
            if (color == color_nr.ToString() && EC_PROJ)
            {
                // The "zallazoColorSelected" entry must exist in the application resources.
                // Otherwise the ResourceDictionary indexer throws, and it is read on every swatch
                // refresh.
                return (Color)Application.Current.Resources["zallazoColorSelected"];
            }

            // Used for swatches that are not selected, and for every swatch when EC_PROJ is false.
            return Color.Transparent;
        }


        /// <summary>
        /// Pool level with change notification. The != check keeps bindings from being told about a
        /// value that has not changed.
        /// </summary>
        public PoolLevels poollevel
        {
            get { return _poollevel; }
            set
            {
                if (value != _poollevel)
                {
                    _poollevel = value;
                    this.RaisePropertyChanged(() => poollevel);
                }
            }
        }

        /// <summary>
        /// Holds either a raw power code ("FF", "FE") or a resolved icon name. updatePowerLightIcon
        /// replaces the raw codes with an icon name through this setter, so bindings are notified
        /// of each real change.
        /// </summary>
        public string PowerLightIcon
        {
            get { return _powerLightIcon; }

            set
            {
                if (value != _powerLightIcon)
                {
                    _powerLightIcon = value;
                    this.RaisePropertyChanged(() => PowerLightIcon);
                }
            }
        }

        /// <summary>
        /// Turns the current PowerLightIcon into "ic_power_switch_off" or "ic_power_switch_on" and
        /// switches the main page icons to match. After one call the value is always one of these
        /// two names, so later calls follow the off or on case.
        /// </summary>
        protected void updatePowerLightIcon()
        {
            string method = "updatePowerLightIcon";
            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "BEGIN");
            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "PowerLightIcon", PowerLightIcon);

            // "FF" is mapped to "ic_power_switch_off" and "FE" to "1". The "1" result matches no
            // case below, so it falls through to default and ends as "ic_power_switch_on".
            if (PowerLightIcon == "FF" && PowerLightIcon != "ic_power_switch_off")
            {
                PowerLightIcon = "ic_power_switch_off";
            }
            if (PowerLightIcon == "FE" && PowerLightIcon != "1")
            {
                PowerLightIcon = "1";
            }

            // Any value other than the two icon names, including null, "1" or an unknown code,
            // goes to the default case.
            switch (PowerLightIcon)
            {
                case "ic_power_switch_off":
                    {
                        // Inside this case the condition always holds, so IconsDisabled runs on
                        // every call that arrives here, even when the value was already off. The
                        // assignment that follows leaves the value unchanged, and the setter
                        // ignores it.
                        if (PowerLightIcon == "ic_power_switch_off")
                        {
                            MainWifiController.MainPage.IconsDisabled();
                            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "IconsDisabled");
                            PowerLightIcon = "ic_power_switch_off";
                        }

                        DebugController.PrintToConsole(this.GetType().Name, method, "CASES", "0");
                    }
                    break;

                case "ic_power_switch_on":
                    {
                        // Inside this case the value already equals "ic_power_switch_on", so this
                        // block is skipped and IconsEnabled is not called again. A repeated call
                        // only logs.
                        if (PowerLightIcon != "ic_power_switch_on")
                        {
                            MainWifiController.IconsEnabled();
                            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "IconsEnabled");
                            PowerLightIcon = "ic_power_switch_on";
                        }


                        DebugController.PrintToConsole(this.GetType().Name, method, "CASES", "1");
                    }
                    break;

                // Example: PowerLightIcon "FE" becomes "1", ends up here, calls IconsEnabled and
                // is set to "ic_power_switch_on". The next call then takes the on case and only
                // logs.
                default:
                    {
                        if (PowerLightIcon != "ic_power_switch_on")
                        {
                            MainWifiController.IconsEnabled();
                            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "IconsEnabled");
                            PowerLightIcon = "ic_power_switch_on";
                        }

                        DebugController.PrintToConsole(this.GetType().Name, method, "CASES", "default");
                    }
                    break;
            }

            DebugController.PrintToConsole(this.GetType().Name, method, "INFOS", "END");

        }


        /// <summary>
        /// The assigned value is never used. Any assignment recalculates the icon name from
        /// color_nr and the projector type, then always raises PropertyChanged.
        /// </summary>
        public string LightIcon
        {
            get { return _lightIcon; }

            set
            {
                // The && stops at a null bindingContext before the projector lookup runs. Devices
                // with no context, or with a projector other than RCplus, get the white projector
                // icon.
                if (MainWifiController.MainPage.bindingContext != null &&
                    MainWifiController.MainPage.bindingContext.DeviceWifiListVM.Characteristic1.Projector == Proj.RCplus)
                {
                    // Switches on color_nr's text form, as GetSelectedColor does. For example, 26
                    // gives "ic_freeze_color", while codes 12–15, 23–25, any other number and
                    // fractional values all give "ic_cancel_white".
                    switch (color_nr.ToString())
                    {
                        case "1":
                            _lightIcon = "ic_projector_white";
                            break;
                        case "0":
                            _lightIcon = "ic_projector_white_warm";
                            break;
                        case "2":
                            _lightIcon = "ic_projector_blue_deep";
                            break;
                        case "3":
                            _lightIcon = "ic_projector_blue_lagoon";
                            break;
                        case "4":
                            _lightIcon = "ic_projector_cyan";
                            break;
                        case "5":
                            _lightIcon = "ic_projector_purple";
                            break;
                        case "6":
                            _lightIcon = "ic_projector_magenta";
                            break;
                        case "7":
                            _lightIcon = "ic_projector_pink";
                            break;
                        case "8":
                            _lightIcon = "ic_projector_red";
                            break;
                        case "9":
                            _lightIcon = "ic_projector_orange";
                            break;
                        case "10":
                            _lightIcon = "ic_projector_green_emerald";
                            break;
                        case "11":
                            _lightIcon = "ic_favorite_color";
                            break;
                        case "16":
                            _lightIcon = "ic_fast_gradient";
                            break;
                        case "17":
                            _lightIcon = "ic_slow_rainbow";
                            break;
                        case "18":
                            _lightIcon = "ic_colors_parade";
                            break;
                        case "19":
                            _lightIcon = "ic_techno_rhythm";
                            break;
                        case "20":
                            _lightIcon = "ic_blue_variations";
                            break;

                        case "21":
                            _lightIcon = "ic_random_colors";
                            break;

                        case "22":
                            _lightIcon = "ic_random_parade";
                            break;

                        case "26":
                            _lightIcon = "ic_freeze_color";
                            break;

                        default:
                            _lightIcon = "ic_cancel_white";
                            break;
                    }
                }
                else
                {
                    // Used when no binding context is set or the projector is not RCplus, whatever
                    // color_nr holds.
                    _lightIcon = "ic_projector_white";
                }

                // Raised even when the name is unchanged, so an assignment always makes bindings
                // reread the icon.
                this.RaisePropertyChanged(() => LightIcon);
            }
        }

        /// <summary>
        /// Water-level icon name, stored and announced only when it changes. String != compares the
        /// text, so assigning an equal string does nothing.
        /// </summary>
        public string WaterLevelIcon
        {
            get { return _waterLevelIcon; }

            set
            {
                if (value != _waterLevelIcon)
                {
                    _waterLevelIcon = value;
                    this.RaisePropertyChanged(() => WaterLevelIcon);
                }
            }
        }

        /// <summary>
        /// Cover icon name, following the same change-guarded pattern as WaterLevelIcon.
        /// </summary>
        public string CoverIcon
        {
            get { return _coverIcon; }

            set
            {
                if (value != _coverIcon)
                {
                    _coverIcon = value;
                    this.RaisePropertyChanged(() => CoverIcon);
                }
            }
        }

        /// <summary>
        /// Temperature activity state, held as a string and raised only when the text differs.
        /// </summary>
        public string IsActiveTemperature
        {
            get { return _isActiveTemperature; }

            set
            {
                if (value != _isActiveTemperature)
                {
                    _isActiveTemperature = value;
                    this.RaisePropertyChanged(() => IsActiveTemperature);
                }
            }
        }

        /// <summary>
        /// Water-level activity state as a string. It follows the same change guard as the other
        /// string properties.
        /// </summary>
        public string IsActiveWaterLevel
        {
            get { return _isActiveWaterLevel; }

            set
            {
                if (value != _isActiveWaterLevel)
                {
                    _isActiveWaterLevel = value;
                    this.RaisePropertyChanged(() => IsActiveWaterLevel);
                }
            }
        }


        /// <summary>
        /// Filtration activity state as a string. Bindings are notified only when the value
        /// actually changes.
        /// </summary>
        public string IsActiveFiltration
        {
            get { return _isActiveFiltration; }

            set
            {
                if (value != _isActiveFiltration)
                {
                    _isActiveFiltration = value;
                    this.RaisePropertyChanged(() => IsActiveFiltration);
                }
            }
        }


        /// <summary>
        /// Controls whether the filtration modes are visible. Assigning the same bool again raises
        /// no notification.
        /// </summary>
        public bool IsVisibleModesFiltration
        {
            get { return _isVisibleModesFiltration; }

            set
            {
                if (value != _isVisibleModesFiltration)
                {
                    _isVisibleModesFiltration = value;
                    this.RaisePropertyChanged(() => IsVisibleModesFiltration);
                }
            }
        }


    }
}
