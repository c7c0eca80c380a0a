/*
 * Exposes a set of bindable alarm, error and status values for the characteristic detail view
 * model: flags, text fields and water temperature and measurement numbers. Each property wraps a
 * backing field and calls RaisePropertyChanged with a lambda naming itself, so the notification is
 * tied to the property name. Every setter except water_temp compares the new value with the stored
 * one and does nothing when they match. When they differ, it stores the value first and then
 * notifies. Code that writes a backing field directly changes the value without any notification.
 */
using System;
using Library_BLE_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using XLabs;
using Library_BLE_Xamarin.Utils;
using Rg.Plugins.Popup.Services;
using Library_BLE_Xamarin.Views.BLE;
using Library_BLE_Xamarin.Models;
using Plugin.DeviceInfo;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Setting the same bool again, for example true over true, skips both the assignment and
        /// the notification, so handlers run only on a real change.
        /// </summary>
        public bool EC_MFF
        {
            get
            {
                return _ec_mff;

            }
            set
            {
                if (value != _ec_mff)
                {
                    _ec_mff = value;

                    // The notification comes after the field is written, so any handler that reads
                    // EC_MFF back through the getter already sees the new value. Swapping these
                    // two lines would let handlers read the stale value.
                    RaisePropertyChanged(() => EC_MFF);

                }
            }
        }

        public bool EC_EVR
        {
            get
            {
                return _ec_evr;

            }
            set
            {
                if (value != _ec_evr)
                {
                    _ec_evr = value;

                    RaisePropertyChanged(() => EC_EVR);

                }
            }
        }

        /// <summary>
        /// For strings, != compares content rather than references, so assigning an equal but
        /// separate string does not notify. null and an empty string count as different, so going
        /// from null to "" raises a notification.
        /// </summary>
        public string etat2_m2b
        {
            get
            {
                return _etat2_m2b;

            }
            set
            {
                if (value != _etat2_m2b)
                {
                    _etat2_m2b = value;

                    RaisePropertyChanged(() => etat2_m2b);

                }
            }
        }

        public bool EC_MFD
        {
            get
            {
                return _ec_mfd;

            }
            set
            {
                if (value != _ec_mfd)
                {
                    _ec_mfd = value;

                    RaisePropertyChanged(() => EC_MFD);

                }
            }
        }

        public bool EC_MFTM
        {
            get
            {
                return _ec_mftm;

            }
            set
            {
                if (value != _ec_mftm)
                {
                    _ec_mftm = value;

                    RaisePropertyChanged(() => EC_MFTM);

                }
            }
        }

        public bool EC_MFCH
        {
            get
            {
                return _ec_mfch;

            }
            set
            {
                // Same check-assign-notify order as the other flags, written without the blank
                // lines.
                if (value != _ec_mfch)
                {
                    _ec_mfch = value;
                    RaisePropertyChanged(() => EC_MFCH);
                }
            }
        }

        public bool EC_MFG
        {
            get
            {
                return _ec_mfg;

            }
            set
            {
                if (value != _ec_mfg)
                {
                    _ec_mfg = value;

                    RaisePropertyChanged(() => EC_MFG);

                }
            }
        }

        /// <summary>
        /// Holds whatever text is assigned. No formatting or trimming is done here, so " a" and "a"
        /// count as different values and each change notifies.
        /// </summary>
        public string ForcedMarchReason
        {
            get
            {
                return _forcedMarchReason;

            }
            set
            {
                if (value != _forcedMarchReason)
                {
                    _forcedMarchReason = value;

                    RaisePropertyChanged(() => ForcedMarchReason);

                }
            }
        }

        public bool EC_COUV
        {
            get
            {
                return _ec_couv;

            }
            set
            {
                if (value != _ec_couv)
                {
                    _ec_couv = value;

                    RaisePropertyChanged(() => EC_COUV);

                }
            }
        }

        public string etat3_m2b
        {
            get
            {
                return _etat3_m2b;

            }
            set
            {
                if (value != _etat3_m2b)
                {
                    _etat3_m2b = value;

                    RaisePropertyChanged(() => etat3_m2b);

                }
            }
        }

        /// <summary>
        /// Holds the assigned text unchanged, so the value shown is exactly what the caller built.
        /// </summary>
        public string errors
        {
            get
            {
                return _errors;

            }
            set
            {
                if (value != _errors)
                {
                    _errors = value;

                    // The lambda spans two lines, but it names the errors property like every
                    // other notification in this class.
                    RaisePropertyChanged(() => errors
                        );

                }
            }
        }

        public bool W_NOCAL
        {
            get
            {
                return _w_nocal;

            }
            set
            {
                if (value != _w_nocal)
                {
                    _w_nocal = value;

                    RaisePropertyChanged(() => W_NOCAL);

                }
            }
        }

        /// <summary>
        /// The getter and setter both use _err_call, so ERR_CAL and that field always hold the same
        /// value. A direct write to _err_call bypasses this notification.
        /// </summary>
        public bool ERR_CAL
        {
            get
            {
                return _err_call;

            }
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
            get
            {
                return _err_temp;

            }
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
            get
            {
                return _ERR_TEST;

            }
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
            get
            {
                return _err_link;

            }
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
        /// Like errors, this string is stored as given, and an assignment that differs only in
        /// letter case still counts as a change.
        /// </summary>
        public string alarms
        {
            get
            {
                return _alarms;

            }
            set
            {
                if (value != _alarms)
                {
                    _alarms = value;

                    RaisePropertyChanged(() => alarms);

                }
            }
        }

        /// <summary>
        /// Each of these flags is independent. Nothing here sets one from another, so turning
        /// W_TMIN on does not affect W_GEL or the others.
        /// </summary>
        public bool W_TMIN
        {
            get
            {
                return _w_tmin;

            }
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
            get
            {
                return _w_gel;

            }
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
            get
            {
                return _w_ilow;

            }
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
            get
            {
                return _w_ihigh;

            }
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
            get
            {
                return _w_nsecu;

            }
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
            get
            {
                return _w_evro;

            }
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
            get
            {
                return _w_nhigh;


            }
            set
            {
                if (value != _w_nhigh)
                {
                    _w_nhigh = value;

                    RaisePropertyChanged(() => W_NHIGH);

                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter has no equality check, so every assignment
        /// notifies. Setting 20.5 twice in a row raises two notifications. Callers that write it on
        /// every update trigger bound views each time, even when the reading has not changed.
        /// </summary>
        public double water_temp
        {
            get
            {
                return _water_temp;

            }
            set
            {
                // The value is stored as given, with no range check or rounding, so negative or
                // very large readings pass straight through.
                _water_temp = value;

                RaisePropertyChanged(() => water_temp);

            }
        }

        /// <summary>
        /// None of the three water temperature strings is derived from water_temp or from each
        /// other. Each one holds only what was last assigned to it. Changing water_temp alone
        /// leaves this text showing the old reading.
        /// </summary>
        public string water_temp_celcius
        {
            get
            {
                return _water_temp_celcius;

            }
            set
            {
                if (value != _water_temp_celcius)
                {
                    _water_temp_celcius = value;

                    RaisePropertyChanged(() => water_temp_celcius);
                }
            }
        }

        /// <summary>
        /// Set on its own, like the Celsius string. Updating one unit's string does not refresh the
        /// other.
        /// </summary>
        public string water_temp_fahrenheit
        {
            get
            {
                return _water_temp_fahrenheit;

            }
            set
            {
                if (value != _water_temp_fahrenheit)
                {
                    _water_temp_fahrenheit = value;

                    RaisePropertyChanged(() => water_temp_fahrenheit);
                }
            }
        }

        /// <summary>
        /// A third, separate string. Assigning the Celsius and Fahrenheit strings does not build
        /// this value.
        /// </summary>
        public string water_temp_celcius_fahrenheit
        {
            get
            {
                return _water_temp_celcius_fahrenheit;

            }
            set
            {
                if (value != _water_temp_celcius_fahrenheit)
                {
                    _water_temp_celcius_fahrenheit = value;

                    RaisePropertyChanged(() => water_temp_celcius_fahrenheit);
                }
            }
        }

        public double filt_clc
        {
            get
            {
                return _filt_clc;

            }
            set
            {

                // double.Equals treats NaN as equal to NaN, so assigning NaN a second time does
                // not notify, while a != test would notify on every NaN. It also treats 0.0 and
                // -0.0 as equal, so changing only the sign of zero raises nothing.
                if (!value.Equals(_filt_clc))
                {
                    _filt_clc = value;

                    RaisePropertyChanged(() => filt_clc);

                }
            }
        }

        public double level
        {
            get
            {
                return _level;

            }
            set
            {

                // Uses the same Equals check as filt_clc, so exact bit-level changes such as 1.0
                // to 1.0000000001 still notify. Values that were equal before rounding do not.
                if (!value.Equals(_level))
                {
                    _level = value;

                    RaisePropertyChanged(() => level);

                }
            }
        }

        public double power_clc
        {
            get
            {
                return _power_clc;

            }
            set
            {

                // The last numeric value, with the same Equals rule. It is stored without scaling
                // or limits, so whatever the caller computes is what binds.
                if (!value.Equals(_power_clc))
                {
                    _power_clc = value;

                    RaisePropertyChanged(() => power_clc);

                }
            }
        }
    }
}
