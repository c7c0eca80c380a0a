/*
 * Bindable state for a device detail screen: a numeric color selection, highlight colors for each
 * color option, icon names and status flags. Setting color_nr raises change notifications for
 * isColorSequence and every backgroundcolor_ property, so the bound view re-reads each highlight.
 * Each highlight getter compares its own fixed code against color_nr through GetSelectedColor.
 * LightIcon ignores the value assigned to it and derives an icon name from color_nr and the
 * connected projector type, so it has to be assigned again after color_nr changes for the icon to
 * follow. The other properties wrap backing fields and notify only when the value really changes.
 */
using System;
using Acr.UserDialogs;
using Library_BLE_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Xamarin.Forms;
namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// The selection is kept as a double but is only ever matched against whole-number codes,
        /// either numerically or through its string form; a fractional value such as 5.5 renders as
        /// "5.5" and matches no option.
        /// </summary>
        public double color_nr
        {
            get
            {
                return _color_nr;
            }
            set
            {
                // Equals is used instead of != so that NaN assigned over NaN counts as unchanged
                // and raises nothing.
                if (!value.Equals(_color_nr))
                {
                    _color_nr = value;

                    // The highlight getters and isColorSequence have no setters of their own, so
                    // this list is the only thing that makes the view refresh them; a new option
                    // property must be added here too or its highlight stays stale.
                    RaisePropertyChanged(() => color_nr);
                    RaisePropertyChanged(() => isColorSequence);
                    RaisePropertyChanged(() => backgroundcolor_white);
                    RaisePropertyChanged(() => backgroundcolor_blue_deep);
                    RaisePropertyChanged(() => backgroundcolor_blue_lagoon);
                    RaisePropertyChanged(() => backgroundcolor_cyan);
                    RaisePropertyChanged(() => backgroundcolor_purple);
                    RaisePropertyChanged(() => backgroundcolor_magenta);
                    RaisePropertyChanged(() => backgroundcolor_pink);
                    RaisePropertyChanged(() => backgroundcolor_red);
                    RaisePropertyChanged(() => backgroundcolor_orange);
                    RaisePropertyChanged(() => backgroundcolor_green_emerald);
                    RaisePropertyChanged(() => backgroundcolor_favorite_color);
                    RaisePropertyChanged(() => backgroundcolor_fast_gradient);
                    RaisePropertyChanged(() => backgroundcolor_slow_rainbow);
                    RaisePropertyChanged(() => backgroundcolor_colors_parade);
                    RaisePropertyChanged(() => backgroundcolor_techno_rhythm);
                    RaisePropertyChanged(() => backgroundcolor_blue_variations);
                    RaisePropertyChanged(() => backgroundcolor_random_colors);
                    RaisePropertyChanged(() => backgroundcolor_random_parade);
                    RaisePropertyChanged(() => backgroundcolor_freeze_color);

                    // This group reuses codes 16 to 22, so one value lights a button in each
                    // group; for example, color_nr = 18 highlights both
                    // backgroundcolor_colors_parade and backgroundcolor_romance.
                    RaisePropertyChanged(() => backgroundcolor_american);
                    RaisePropertyChanged(() => backgroundcolor_sam);
                    RaisePropertyChanged(() => backgroundcolor_romance);
                    RaisePropertyChanged(() => backgroundcolor_royal);
                    RaisePropertyChanged(() => backgroundcolor_carribean);
                    RaisePropertyChanged(() => backgroundcolor_party);
                    RaisePropertyChanged(() => backgroundcolor_california);
                }
            }
        }

        /// <summary>
        /// True only when color_nr is a whole number from 16 to 22 inclusive; 26, which has its own
        /// highlight and icon, is not counted as a sequence.
        /// </summary>
        public bool isColorSequence
        {
            get
            {
                int[] colorSequences = new int[] { 16, 17, 18, 19, 20, 21, 22 };
                foreach (int colorSequence in colorSequences)
                {
                    // The int is promoted to double for this comparison, so 17.0 matches 17
                    // exactly.
                    if (color_nr == colorSequence)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each getter passes its option code as a string, and GetSelectedColor compares it with
        /// the string form of color_nr.
        /// </summary>
        public Color backgroundcolor_white { get { return GetSelectedColor("1"); } }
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
        /// These codes match the ones used by the sequence getters above, so both groups share the
        /// same selection states.
        /// </summary>
        public Color backgroundcolor_american { get { return GetSelectedColor("16"); } }
        public Color backgroundcolor_sam { get { return GetSelectedColor("17"); } }
        public Color backgroundcolor_romance { get { return GetSelectedColor("18"); } }
        public Color backgroundcolor_royal { get { return GetSelectedColor("19"); } }
        public Color backgroundcolor_carribean { get { return GetSelectedColor("20"); } }
        public Color backgroundcolor_party { get { return GetSelectedColor("21"); } }
        public Color backgroundcolor_california { get { return GetSelectedColor("22"); } }

        /// <summary>
        /// Returns the selected-color resource only when the code equals color_nr and EC_PROJ is
        /// true; otherwise it returns Transparent. For example, with color_nr = 5 and EC_PROJ true,
        /// backgroundcolor_purple gets the resource color and every other option is transparent,
        /// and with EC_PROJ false every option is transparent whatever color_nr holds.
        /// </summary>
        private Color GetSelectedColor(string color)
        {
            // The resource lookup and cast run only on a match, so a missing or non-Color resource
            // entry fails only when an option is actually highlighted.
            if (color == color_nr.ToString() && EC_PROJ)
                return (Color)Application.Current.Resources["zallazoColorSelected"];

            return Color.Transparent;
        }

        /// <summary>
        /// Notifies only when the enum value differs from the stored one.
        /// </summary>
        public PoolLevels poollevel
        {
            get
            {
                return _poollevel;
            }
            set
            {
                if (value != _poollevel)
                {
                    _poollevel = value;
                    RaisePropertyChanged(() => poollevel);

                }
            }
        }

        public string PowerLightIcon
        {
            get
            {
                return _powerLightIcon;
            }
            set
            {
                if (value != _powerLightIcon)
                {
                    _powerLightIcon = value;
                    RaisePropertyChanged(() => PowerLightIcon);

                }
            }

        }

        /// <summary>
        /// The setter never reads value; any assignment, even null, recomputes the icon from
        /// color_nr and raises a notification.
        /// </summary>
        public string LightIcon
        {
            get
            {
                return _lightIcon;
            }
            set
            {
                // The projector type is read through
                // MainController.MainPage.bindingContext.DeviceListVM at set time, so every object
                // in that chain must exist before LightIcon is assigned.
                if (MainController.MainPage.bindingContext.DeviceListVM.ServiceZALLAZO.Projector == Proj.RCplus)
                {
                    // Only the listed codes map to an icon. Codes 12 to 15, 23 to 25, anything
                    // above 26 and non-whole values fall through to the default.
                    switch (color_nr.ToString())
                    {
                        case "1":
                            _lightIcon = "ic_projector_white";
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
                        // The default icon marks a selection that has no icon of its own.
                        default:
                            _lightIcon = "ic_cancel_white";
                            break;
                    }
                }
                else
                {
                    // For any other projector type the icon is always the white one, whatever
                    // color_nr holds.
                    _lightIcon = "ic_projector_white";
                }

                // This notification is raised on every assignment, unlike the other setters, which
                // skip unchanged values.
                RaisePropertyChanged(() => LightIcon);
            }
        }

        /// <summary>
        /// String != compares by content, so assigning an equal string raises no notification.
        /// </summary>
        public string WaterLevelIcon
        {
            get
            {
                return _waterLevelIcon;
            }
            set
            {
                if (value != _waterLevelIcon)
                {
                    _waterLevelIcon = value;
                    RaisePropertyChanged(() => WaterLevelIcon);

                }
            }

        }

        /// <summary>
        /// Notifies only on a change of content, like the other string properties.
        /// </summary>
        public string CoverIcon
        {
            get
            {
                return _coverIcon;
            }
            set
            {
                if (value != _coverIcon)
                {
                    _coverIcon = value;
                    RaisePropertyChanged(() => CoverIcon);

                }
            }

        }

        /// <summary>
        /// This flag is held as a string rather than a bool, and is compared by content like the
        /// icon names.
        /// </summary>
        public string IsActiveTemperature
        {
            get
            {
                return _isActiveTemperature;
            }
            set
            {
                if (value != _isActiveTemperature)
                {
                    _isActiveTemperature = value;
                    RaisePropertyChanged(() => IsActiveTemperature);

                }
            }

        }
        /// <summary>
        /// Stored as a string, like IsActiveTemperature, and notifies only when the content
        /// changes.
        /// </summary>
        public string IsActiveWaterLevel
        {
            get
            {
                return _isActiveWaterLevel;
            }
            set
            {
                if (value != _isActiveWaterLevel)
                {
                    _isActiveWaterLevel = value;
                    RaisePropertyChanged(() => IsActiveWaterLevel);

                }
            }

        }

        /// <summary>
        /// Same string-valued pattern as the other IsActive properties.
        /// </summary>
        public string IsActiveFiltration
        {
            get
            {
                return _isActiveFiltration;
            }
            set
            {
                if (value != _isActiveFiltration)
                {
                    _isActiveFiltration = value;
                    RaisePropertyChanged(() => IsActiveFiltration);

                }
            }

        }


        /// <summary>
        /// Boolean visibility flag that notifies only when it flips.
        /// </summary>
        public bool IsVisibleModesFiltration
        {
            get
            {
                return _isVisibleModesFiltration;
            }
            set
            {
                if (value != _isVisibleModesFiltration)
                {
                    _isVisibleModesFiltration = value;
                    RaisePropertyChanged(() => IsVisibleModesFiltration);

                }
            }

        }



        /// <summary>
        /// Plain string state that raises a notification only when the content changes.
        /// </summary>
        public string etat_elb
        {
            get
            {
                return _etat_elb;
            }
            set
            {
                if (value != _etat_elb)
                {
                    _etat_elb = value;
                    RaisePropertyChanged(() => etat_elb);
                }
            }
        }

        /// <summary>
        /// Boolean flag that raises a notification only when it flips.
        /// </summary>
        public bool EC_FLOW
        {
            get
            {
                return _EC_FLOW;
            }
            set
            {
                if (value != _EC_FLOW)
                {
                    _EC_FLOW = value;
                    RaisePropertyChanged(() => EC_FLOW);

                }
            }
        }

        /// <summary>
        /// Boolean flag with the same notify-on-change pattern.
        /// </summary>
        public bool EC_ELYS
        {
            get
            {
                return _EC_ELYS;
            }
            set
            {
                if (value != _EC_ELYS)
                {
                    _EC_ELYS = value;
                    RaisePropertyChanged(() => EC_ELYS);

                }
            }
        }

        /// <summary>
        /// Boolean flag with the same notify-on-change pattern.
        /// </summary>
        public bool EC_PROD
        {
            get
            {
                return _EC_PROD;
            }
            set
            {
                if (value != _EC_PROD)
                {
                    _EC_PROD = value;
                    RaisePropertyChanged(() => EC_PROD);

                }
            }
        }

        /// <summary>
        /// A second string state, with the same notify-on-change rule as etat_elb.
        /// </summary>
        public string etat1_elb
        {
            get
            {
                return _etat1_elb;
            }
            set
            {
                if (value != _etat1_elb)
                {
                    _etat1_elb = value;
                    RaisePropertyChanged(() => etat1_elb);
                }
            }
        }

        /// <summary>
        /// Boolean flag that notifies only when it flips; like the other flags, repeated equal
        /// assignments are silent.
        /// </summary>
        public bool EC_GEL
        {
            get
            {
                return _EC_GEL;
            }
            set
            {
                if (value != _EC_GEL)
                {
                    _EC_GEL = value;
                    RaisePropertyChanged(() => EC_GEL);
                }
            }
        }



    }
}
