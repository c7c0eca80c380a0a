/*
 * Exposes device status flags, water temperature, level and color selection of
 * CharacteristicDetailViewModel as bindable properties. Each setter writes its backing field and
 * calls RaisePropertyChanged so Xamarin.Forms bindings refresh, and most skip the call when the
 * value is unchanged. Assigning color_nr also raises notifications for isColorSequence and a long
 * list of backgroundcolor properties. Those are expression-bodied getters with no setter or
 * backing field, so that single assignment is the only thing here that makes their bindings
 * re-read them.
 */
namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    using MvvmCross.Core.Navigation;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using Plugin.BLE.Abstractions.Contracts;
    using System;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        #region PUBLIC_STATUS

        /// <summary>
        /// The status flags all follow one pattern: the setter returns without notifying when the
        /// incoming bool equals the stored one, so writing the same flag value repeatedly triggers
        /// no binding update.
        /// </summary>
        public bool W_NOCAL
        {
            get => _w_nocal;
            set
            {
                if (value != _w_nocal)
                {
                    _w_nocal = value;
                    RaisePropertyChanged(() => W_NOCAL);
                }
            }
        }

        public bool ERR_CAL
        {
            get => _err_call;
            set
            {
                if (value != _err_call)
                {
                    _err_call = value;
                    RaisePropertyChanged(() => ERR_CAL);
                }
            }
        }

        public bool ERR_TEMP
        {
            get => _err_temp;
            set
            {
                if (value != _err_temp)
                {
                    _err_temp = value;
                    RaisePropertyChanged(() => ERR_TEMP);
                }
            }
        }

        public bool ERR_TEST
        {
            get => _ERR_TEST;
            set
            {
                if (value != _ERR_TEST)
                {
                    _ERR_TEST = value;
                    RaisePropertyChanged(() => ERR_TEST);
                }
            }
        }

        public bool ERR_LINK
        {
            get => _err_link;
            set
            {
                if (value != _err_link)
                {
                    _err_link = value;
                    RaisePropertyChanged(() => ERR_LINK);
                }
            }
        }


        /// <summary>
        /// String != is value equality, so assigning an equal but separate string instance raises
        /// nothing, and null replacing null raises nothing either.
        /// </summary>
        public string alarms
        {
            get => _alarms;
            set
            {
                if (value != _alarms)
                {
                    _alarms = value;
                    RaisePropertyChanged(() => alarms);
                }
            }
        }

        public bool W_TMIN
        {
            get => _w_tmin;
            set
            {
                if (value != _w_tmin)
                {
                    _w_tmin = value;
                    RaisePropertyChanged(() => W_TMIN);
                }
            }
        }

        public bool W_GEL
        {
            get => _w_gel;
            set
            {
                if (value != _w_gel)
                {
                    _w_gel = value;
                    RaisePropertyChanged(() => W_GEL);
                }
            }
        }

        public bool W_ILOW
        {
            get => _w_ilow;
            set
            {
                if (value != _w_ilow)
                {
                    _w_ilow = value;
                    RaisePropertyChanged(() => W_ILOW);
                }
            }
        }

        public bool W_IHIGH
        {
            get => _w_ihigh;
            set
            {
                if (value != _w_ihigh)
                {
                    _w_ihigh = value;
                    RaisePropertyChanged(() => W_IHIGH);
                }
            }
        }

        public bool W_NSECU
        {
            get => _w_nsecu;
            set
            {
                if (value != _w_nsecu)
                {
                    _w_nsecu = value;
                    RaisePropertyChanged(() => W_NSECU);
                }
            }
        }


        public bool W_EVRO
        {
            get => _w_evro;
            set
            {
                if (value != _w_evro)
                {
                    _w_evro = value;
                    RaisePropertyChanged(() => W_EVRO);
                }
            }
        }


        public bool W_NHIGH
        {
            get => _w_nhigh;
            set
            {
                if (value != _w_nhigh)
                {
                    _w_nhigh = value;
                    RaisePropertyChanged(() => W_NHIGH);
                }
            }
        }

        #endregion

        #region WATER_TEMP

        /// <summary>
        /// This setter has no equality check, so every assignment raises a notification, even when
        /// the same temperature is written again.
        /// </summary>
        public double water_temp
        {
            get => _water_temp;
            set
            {
                _water_temp = value;
                RaisePropertyChanged(() => water_temp);
            }
        }


        /// <summary>
        /// The three temperature strings are stored independently of water_temp and of each other,
        /// so nothing in this file keeps them in step with the numeric value.
        /// </summary>
        public string water_temp_celcius
        {
            get => _water_temp_celcius;
            set
            {
                if (value != _water_temp_celcius)
                {
                    _water_temp_celcius = value;
                    RaisePropertyChanged(() => water_temp_celcius);
                }
            }
        }

        public string water_temp_fahrenheit
        {
            get => _water_temp_fahrenheit;
            set
            {
                if (value != _water_temp_fahrenheit)
                {
                    _water_temp_fahrenheit = value;
                    RaisePropertyChanged(() => water_temp_fahrenheit);
                }
            }
        }

        public string water_temp_celcius_fahrenheit
        {
            get => _water_temp_celcius_fahrenheit;
            set
            {
                if (value != _water_temp_celcius_fahrenheit)
                {
                    _water_temp_celcius_fahrenheit = value;
                    RaisePropertyChanged(() => water_temp_celcius_fahrenheit);
                }
            }
        }
        #endregion

        #region LEVEL
        /// <summary>
        /// Double setters compare with Equals rather than !=, which differs only for NaN:
        /// NaN.Equals(NaN) is true, so writing NaN twice notifies once, while != would notify on
        /// every write.
        /// </summary>
        public double filt_clc
        {
            get => _filt_clc;
            set
            {
                if (!value.Equals(_filt_clc))
                {
                    _filt_clc = value;
                    RaisePropertyChanged(() => filt_clc);
                }
            }
        }

        /// <summary>
        /// Same Equals comparison as filt_clc, so 0.0 replacing 0.0 or NaN replacing NaN raises
        /// nothing.
        /// </summary>
        public double level
        {
            get => _level;
            set
            {
                if (!value.Equals(_level))
                {
                    _level = value;
                    RaisePropertyChanged(() => level);
                }
            }
        }

        /// <summary>
        /// level_display is a separate string, not derived from level here, so updating level alone
        /// does not change what a binding on level_display shows.
        /// </summary>
        public string level_display
        {
            get => _level_display;
            set
            {
                if (value != _level_display)
                {
                    _level_display = value;
                    RaisePropertyChanged(() => level_display);
                }
            }

        }

        /// <summary>
        /// Same change-only notification as the other double properties in this region.
        /// </summary>
        public double power_clc
        {
            get => _power_clc;
            set
            {
                if (!value.Equals(_power_clc))
                {
                    _power_clc = value;
                    RaisePropertyChanged(() => power_clc);
                }
            }
        }

        #endregion

        #region COLORS

        /// <summary>
        /// The single source for every color-related binding: the getters below read color_nr or
        /// pass fixed keys, and none of them can notify on their own.
        /// </summary>
        public double color_nr
        {
            get => _color_nr;
            set
            {
                if (!value.Equals(_color_nr))
                {
                    _color_nr = value;
                    RaisePropertyChanged(() => color_nr);
                    // These raises exist because the dependent properties have no setters; without
                    // them a view bound to isColorSequence or a backgroundcolor property would
                    // keep its old value after the selection changes. A new color property added
                    // later needs its own line in this list.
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
        /// Recomputed on each read and has no backing field, so it only refreshes in the UI through
        /// the notification raised from color_nr's setter.
        /// </summary>
        public bool isColorSequence
        {
            get
            {
                // The accepted range is 16 to 22 inclusive; the array is rebuilt on every read.
                int[] sequence = { 16, 17, 18, 19, 20, 21, 22 };

                foreach (int seq in sequence)
                {
                    // Each int is widened to double for ==, so a color_nr of 18.0 matches and
                    // returns true, while 18.5 or 23 runs through all seven entries and falls to
                    // false.
                    if (color_nr == seq)
                    {
                        return true;
                    }

                }
                return false;
            }
        }


        /// <summary>
        /// Each getter passes its color number as a string key, not the double color_nr; white asks
        /// for "1", and keys "12" to "15" have no property in this list.
        /// </summary>
        public Color backgroundcolor_white => GetSelectedColor("1");
        public Color backgroundcolor_blue_deep => GetSelectedColor("2");
        public Color backgroundcolor_blue_lagoon => GetSelectedColor("3");
        public Color backgroundcolor_cyan => GetSelectedColor("4");
        public Color backgroundcolor_purple => GetSelectedColor("5");
        public Color backgroundcolor_magenta => GetSelectedColor("6");
        public Color backgroundcolor_pink => GetSelectedColor("7");
        public Color backgroundcolor_red => GetSelectedColor("8");
        public Color backgroundcolor_orange => GetSelectedColor("9");
        public Color backgroundcolor_green_emerald => GetSelectedColor("10");
        public Color backgroundcolor_favorite_color => GetSelectedColor("11");
        /// <summary>
        /// Keys "16" to "21" lie inside the range isColorSequence accepts, while "1" to "11" above
        /// lie outside it; 22 is accepted by isColorSequence but has no property in this group.
        /// </summary>
        public Color backgroundcolor_fast_gradient => GetSelectedColor("16");
        public Color backgroundcolor_slow_rainbow => GetSelectedColor("17");
        public Color backgroundcolor_colors_parade => GetSelectedColor("18");
        public Color backgroundcolor_techno_rhythm => GetSelectedColor("19");
        public Color backgroundcolor_blue_variations => GetSelectedColor("20");
        public Color backgroundcolor_random_colors => GetSelectedColor("21");

        #endregion

    }
}
