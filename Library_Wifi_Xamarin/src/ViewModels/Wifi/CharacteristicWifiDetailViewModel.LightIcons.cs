/*
 * Holds bindable icon-name strings for a set of brightness slots, speed slots and named colour and
 * pattern buttons. Each setter raises a property-change notification only when the new string
 * differs from the stored one. updateBrightnessLightIcon and updateSpeedLightIcon read the current
 * levels from EL_LUM and EL_SPD. They fill a summary icon, show the active icon in the slot
 * matching the level and show disabled variants in every other slot. The icons change only when
 * these methods run, so they have to be called again after EL_LUM or EL_SPD changes. HideIcons
 * clears the brightness, speed and power icons to null and writes the same colour number into the
 * view model and into MainWifiController.current_color.
 */
using Plugin.BLE.Abstractions.Contracts;
using MvvmCross.Forms.Presenter.Core;
using Plugin.BLE.Abstractions.EventArgs;
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    { 
        
        #region Notify Icons

        #region BrightnessLightIcon

        private int _el_prog = 1;

        #region Brightness1LightIcon

        /// <summary>
        /// Icon name for the first brightness slot. updateBrightnessLightIcon gives it its active
        /// resource only when the level reads "0", and HideIcons sets it to null. The setter
        /// compares strings by value, so running an update twice with the same level raises no
        /// second notification. Every icon property in this file uses the same guarded-setter
        /// pattern.
        /// </summary>
        public string Brightness1LightIcon
        {
            get
            {
                return _brightness1LightIcon;
            }
            set
            {
                // The guard also means that assigning null to a property that is already null, as
                // HideIcons may do, notifies nothing.
                if (value != _brightness1LightIcon)
                {
                    _brightness1LightIcon = value;
                    RaisePropertyChanged(() => Brightness1LightIcon);
                }
            }
        }

        #endregion

        #region Brightness2LightIcon

        /// <summary>
        /// Second brightness slot; it gets its active icon only when EL_LUM's string form is
        /// exactly "1", otherwise the disabled variant.
        /// </summary>
        public string Brightness2LightIcon
        {
            get
            {
                return _brightness2LightIcon;
            }
            set
            {
                if (value != _brightness2LightIcon)
                {
                    _brightness2LightIcon = value;
                    RaisePropertyChanged(() => Brightness2LightIcon);
                }
            }
        }

        #endregion

        #region Brightness3LightIcon

        /// <summary>
        /// Third brightness slot; it is active only for level "2".
        /// </summary>
        public string Brightness3LightIcon
        {
            get
            {
                return _brightness3LightIcon;
            }
            set
            {
                if (value != _brightness3LightIcon)
                {
                    _brightness3LightIcon = value;
                    RaisePropertyChanged(() => Brightness3LightIcon);
                }
            }
        }

        #endregion

        #region Brightness4LightIcon

        /// <summary>
        /// Fourth brightness slot; it is active only for level "3", the highest level the summary
        /// switch recognises.
        /// </summary>
        public string Brightness4LightIcon
        {
            get
            {
                return _brightness4LightIcon;
            }
            set
            {
                if (value != _brightness4LightIcon)
                {
                    _brightness4LightIcon = value;
                    RaisePropertyChanged(() => Brightness4LightIcon);
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps the current brightness level to five icon properties by comparing the exact string
        /// produced by EL_LUM.ToString() against "0" to "3". For example, with level "2" the
        /// summary becomes ic_brightness_medium_high, slot 3 becomes ic_brightness_medium_high and
        /// slots 1, 2 and 4 get their _disabled names. For any other string, such as "4" or "-1",
        /// the summary falls back to ic_brightness_menu and all four slots show disabled icons.
        /// </summary>
        protected void updateBrightnessLightIcon()
        {
                // The summary icon mirrors the active slot's resource name for levels 0 to 3;
                // ic_brightness_menu is used for anything outside that range.
                switch (EL_LUM.ToString())
                {
                    case "0":
                        BrightnessLightIcon = "ic_brightness_low";
                        break;
                    case "1":
                        BrightnessLightIcon = "ic_brightness_medium";
                        break;
                    case "2":
                        BrightnessLightIcon = "ic_brightness_medium_high";
                        break;
                    case "3":
                        BrightnessLightIcon = "ic_brightness_high";
                        break;
                    default:
                        BrightnessLightIcon = "ic_brightness_menu";
                        break;
                }

            // Each slot is decided by its own switch, so the four slots stay independent. At most
            // one of them can match a given level, because each switch tests a different string.
            switch (EL_LUM.ToString())
            {
                case "0":
                    Brightness1LightIcon = "ic_brightness_low";
                    break;
                default:
                    Brightness1LightIcon = "ic_brightness_low_disabled";
                    break;
            }

            // Slot 2 pairs with level "1"; slot numbers run one above the level they represent.
            switch (EL_LUM.ToString())
            {
                case "1":
                    Brightness2LightIcon = "ic_brightness_medium";
                    break;
                default:
                    Brightness2LightIcon = "ic_brightness_medium_disabled";
                    break;
            }
            
            switch (EL_LUM.ToString())
            {
                case "2":
                    Brightness3LightIcon = "ic_brightness_medium_high";
                    break;
                default:
                    Brightness3LightIcon = "ic_brightness_medium_high_disabled";
                    break;
            }
            // Slot 4 is last, after slots 1 to 3 have been set, so in a valid state exactly one
            // active icon ends up among the four.
            switch (EL_LUM.ToString())
            {
                case "3":
                    Brightness4LightIcon = "ic_brightness_high";
                    break;
                default:
                    Brightness4LightIcon = "ic_brightness_high_disabled";
                    break;
            }
        }

        #endregion

        #region SpeedLightIcon

        /// <summary>
        /// Summary speed icon written by updateSpeedLightIcon and cleared to null by HideIcons.
        /// Unlike brightness, speed has three slots below it rather than four.
        /// </summary>
        public string SpeedLightIcon
        {
            get
            {
                return _speedLightIcon;
            }
            set
            {
                if (value != _speedLightIcon)
                {
                    _speedLightIcon = value;
                    RaisePropertyChanged(() => SpeedLightIcon);
                }
            }
        }

        #region Speed1LightIcon

        /// <summary>
        /// First speed slot; it is active only when EL_SPD's string form is "0".
        /// </summary>
        public string Speed1LightIcon
        {
            get
            {
                return _speed1LightIcon;
            }
            set
            {
                if (value != _speed1LightIcon)
                {
                    _speed1LightIcon = value;
                    RaisePropertyChanged(() => Speed1LightIcon);
                }
            }
        }

        #endregion

        #region Speed2LightIcon

        /// <summary>
        /// Second speed slot; it is active only for speed "1".
        /// </summary>
        public string Speed2LightIcon
        {
            get
            {
                return _speed2LightIcon;
            }
            set
            {
                if (value != _speed2LightIcon)
                {
                    _speed2LightIcon = value;
                    RaisePropertyChanged(() => Speed2LightIcon);
                }
            }
        }

        #endregion

        #region Speed3LightIcon

        /// <summary>
        /// Third speed slot; it is active only for speed "2", the highest speed the summary switch
        /// recognises.
        /// </summary>
        public string Speed3LightIcon
        {
            get
            {
                return _speed3LightIcon;
            }
            set
            {
                if (value != _speed3LightIcon)
                {
                    _speed3LightIcon = value;
                    RaisePropertyChanged(() => Speed3LightIcon);
                }
            }
        }

        #endregion

        /// <summary>
        /// Same scheme as the brightness update, applied to EL_SPD with three levels. For example,
        /// speed "0" gives the summary ic_light_speed_slow, slot 1 ic_light_speed_slow and slots 2
        /// and 3 their _disabled names. A value such as "3" gives the summary ic_light_speed_menu
        /// and disables all three slots.
        /// </summary>
        protected void updateSpeedLightIcon()
        {
                // Exact string matching means only the texts "0", "1" and "2" select a speed icon;
                // every other text takes the menu fallback.
                switch (EL_SPD.ToString())
                {
                    case "0":
                        SpeedLightIcon = "ic_light_speed_slow";
                        break;
                    case "1":
                        SpeedLightIcon = "ic_light_speed_medium";
                        break;
                    case "2":
                        SpeedLightIcon = "ic_light_speed_fast";
                        break;
                    default:
                        SpeedLightIcon = "ic_light_speed_menu";
                        break;
                }

            // The slot switches repeat the level test so that each slot can be switched between
            // its active and disabled resource on its own.
            switch (EL_SPD.ToString())
            {
                case "0":
                    Speed1LightIcon = "ic_light_speed_slow";
                    break;
                default:
                    Speed1LightIcon = "ic_light_speed_slow_disabled";
                    break;
            }

            switch (EL_SPD.ToString())
            {
                case "1":
                    Speed2LightIcon = "ic_light_speed_medium";
                    break;
                default:
                    Speed2LightIcon = "ic_light_speed_medium_disabled";
                    break;
            }

            switch (EL_SPD.ToString())
            {
                case "2":
                    Speed3LightIcon = "ic_light_speed_fast";
                    break;
                default:
                    Speed3LightIcon = "ic_light_speed_fast_disabled";
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Clears every brightness, speed and power icon by setting it to null, which notifies only
        /// the properties that were not already null. It then sets a colour number in two places.
        /// The colour-button properties further down are not touched here.
        /// </summary>
        public void HideIcons()
        {
            Brightness1LightIcon = null;
            Brightness2LightIcon = null;
            Brightness3LightIcon = null;
            Brightness4LightIcon = null;
            BrightnessLightIcon = null;
            PowerLightIcon = null;
            Speed1LightIcon = null;
            Speed2LightIcon = null;
            Speed3LightIcon = null;
            SpeedLightIcon = null;
            // The same number is written to the view model's color_nr and to the controller's
            // static current_color, so after this call both hold equal values.
            color_nr = 987;
            Controllers.MainWifiController.current_color = 987; 

        }

        #region Colors Icons

        #region icon_white

        /// <summary>
        /// Icon name for the white colour button. Nothing in this file assigns any of the
        /// colour-button properties from here to icon_freeze_color, so their values come only from
        /// outside this file. Each follows the guarded-setter pattern used above.
        /// </summary>
        public string icon_white
        {
            get
            {
                return _icon_white;
            }
            set
            {
                if (value != _icon_white)
                {
                    _icon_white = value;
                    RaisePropertyChanged(() => icon_white);
                }
            }

        }

        #endregion

        #region icon_white_warm

        /// <summary>
        /// Icon for the warm-white button; same change-only notification as the other colour icons.
        /// </summary>
        public string icon_white_warm
        {
            get
            {
                return _icon_white_warm;
            }
            set
            {
                if (value != _icon_white_warm)
                {
                    _icon_white_warm = value;
                    RaisePropertyChanged(() => icon_white_warm);
                }
            }

        }

        #endregion

        #region icon_blue_deep

        /// <summary>
        /// Icon for the deep-blue button; the notification fires only when the assigned name
        /// differs.
        /// </summary>
        public string icon_blue_deep
        {
            get
            {
                return _icon_blue_deep;
            }
            set
            {
                if (value != _icon_blue_deep)
                {
                    _icon_blue_deep = value;
                    RaisePropertyChanged(() => icon_blue_deep);
                }
            }

        }

        #endregion

        #region icon_blue_lagoon

        public string icon_blue_lagoon
        {
            get
            {
                return _icon_blue_lagoon;
            }
            set
            {
                if (value != _icon_blue_lagoon)
                {
                    _icon_blue_lagoon = value;
                    RaisePropertyChanged(() => icon_blue_lagoon);
                }
            }

        }

        #endregion

        #region icon_cyan

        /// <summary>
        /// Icon for the cyan button; guarded setter as above.
        /// </summary>
        public string icon_cyan
        {
            get
            {
                return _icon_cyan;
            }
            set
            {
                if (value != _icon_cyan)
                {
                    _icon_cyan = value;
                    RaisePropertyChanged(() => icon_cyan);
                }
            }

        }

        #endregion

        #region icon_purple

        public string icon_purple
        {
            get
            {
                return _icon_purple;
            }
            set
            {
                if (value != _icon_purple)
                {
                    _icon_purple = value;
                    RaisePropertyChanged(() => icon_purple);
                }
            }

        }

        #endregion

        #region icon_magenta

        public string icon_magenta
        {
            get
            {
                return _icon_magenta;
            }
            set
            {
                if (value != _icon_magenta)
                {
                    _icon_magenta = value;
                    RaisePropertyChanged(() => icon_magenta);
                }
            }

        }

        #endregion

        #region icon_pink

        public string icon_pink
        {
            get
            {
                return _icon_pink;
            }
            set
            {
                if (value != _icon_pink)
                {
                    _icon_pink = value;
                    RaisePropertyChanged(() => icon_pink);
                }
            }

        }

        #endregion

        #region icon_red

        /// <summary>
        /// Icon for the red button; guarded setter as above.
        /// </summary>
        public string icon_red
        {
            get
            {
                return _icon_red;
            }
            set
            {
                if (value != _icon_red)
                {
                    _icon_red = value;
                    RaisePropertyChanged(() => icon_red);
                }
            }

        }

        #endregion

        #region icon_orange

        public string icon_orange
        {
            get
            {
                return _icon_orange;
            }
            set
            {
                if (value != _icon_orange)
                {
                    _icon_orange = value;
                    RaisePropertyChanged(() => icon_orange);
                }
            }

        }

        #endregion

        #region icon_green_emerald

        public string icon_green_emerald
        {
            get
            {
                return _icon_green_emerald;
            }
            set
            {
                if (value != _icon_green_emerald)
                {
                    _icon_green_emerald = value;
                    RaisePropertyChanged(() => icon_green_emerald);
                }
            }

        }

        #endregion


        #region icon_favorite_color

        /// <summary>
        /// Icon for the favourite-colour button; it is stored and notified like the fixed colour
        /// icons.
        /// </summary>
        public string icon_favorite_color
        {
            get
            {
                return _icon_favorite_color;
            }
            set
            {
                if (value != _icon_favorite_color)
                {
                    _icon_favorite_color = value;
                    RaisePropertyChanged(() => icon_favorite_color);
                }
            }

        }

        #endregion

        #region icon_fast_gradient

        /// <summary>
        /// The icons from here onward are named after patterns rather than single colours, but
        /// their setters behave the same way.
        /// </summary>
        public string icon_fast_gradient
        {
            get
            {
                return _icon_fast_gradient;
            }
            set
            {
                if (value != _icon_fast_gradient)
                {
                    _icon_fast_gradient = value;
                    RaisePropertyChanged(() => icon_fast_gradient);
                }
            }

        }

        #endregion

        #region icon_slow_rainbow

        public string icon_slow_rainbow
        {
            get
            {
                return _icon_slow_rainbow;
            }
            set
            {
                if (value != _icon_slow_rainbow)
                {
                    _icon_slow_rainbow = value;
                    RaisePropertyChanged(() => icon_slow_rainbow);
                }
            }

        }

        #endregion

        #region icon_colors_parade

        /// <summary>
        /// Icon for the colours-parade button; guarded setter as above.
        /// </summary>
        public string icon_colors_parade
        {
            get
            {
                return _icon_colors_parade;
            }
            set
            {
                if (value != _icon_colors_parade)
                {
                    _icon_colors_parade = value;
                    RaisePropertyChanged(() => icon_colors_parade);
                }
            }

        }

        #endregion

        #region icon_techno_rhythm

        public string icon_techno_rhythm
        {
            get
            {
                return _icon_techno_rhythm;
            }
            set
            {
                if (value != _icon_techno_rhythm)
                {
                    _icon_techno_rhythm = value;
                    RaisePropertyChanged(() => icon_techno_rhythm);
                }
            }

        }

        #endregion

        #region icon_blue_variations

        public string icon_blue_variations
        {
            get
            {
                return _icon_blue_variations;
            }
            set
            {
                if (value != _icon_blue_variations)
                {
                    _icon_blue_variations = value;
                    RaisePropertyChanged(() => icon_blue_variations);
                }
            }

        }

        #endregion

        #region icon_random_colors

        /// <summary>
        /// Icon for the random-colours button; guarded setter as above.
        /// </summary>
        public string icon_random_colors
        {
            get
            {
                return _icon_random_colors;
            }
            set
            {
                if (value != _icon_random_colors)
                {
                    _icon_random_colors = value;
                    RaisePropertyChanged(() => icon_random_colors);
                }
            }

        }

        #endregion

        #region icon_random_parade

        public string icon_random_parade
        {
            get
            {
                return _icon_random_parade;
            }
            set
            {
                if (value != _icon_random_parade)
                {
                    _icon_random_parade = value;
                    RaisePropertyChanged(() => icon_random_parade);
                }
            }

        }

        #endregion

        #region icon_freeze_color

        /// <summary>
        /// Last of the colour-button icons. Like the others, HideIcons never resets it, so it keeps
        /// its value across a hide.
        /// </summary>
        public string icon_freeze_color
        {
            get
            {
                return _icon_freeze_color;
            }
            set
            {
                if (value != _icon_freeze_color)
                {
                    _icon_freeze_color = value;
                    RaisePropertyChanged(() => icon_freeze_color);
                }
            }

        }

        #endregion

        #endregion

        #endregion
    }
}
