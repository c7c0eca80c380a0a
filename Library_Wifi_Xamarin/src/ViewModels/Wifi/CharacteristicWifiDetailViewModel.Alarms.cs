/*
 * Exposes a set of bool, string and double properties on this view model, each kept in its own
 * backing field and announced through RaisePropertyChanged so bound views can refresh. Nearly
 * every setter first compares the incoming value with the stored one and returns without storing
 * or notifying when they match, so repeated writes of the same value cause no extra updates.
 * water_temp is the one exception and notifies on every write. The properties share no state with
 * each other and need no call order; the code that fills them decides how they relate.
 */
using System;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions.Contracts;
using XLabs.Ioc;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Newtonsoft.Json.Linq;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Every bool flag here follows this guarded pattern: writing true to EC_IPF twice raises
        /// one change notification, not two, and writing the current value is a no-op.
        /// </summary>
        public bool EC_IPF
        {
            get { return _ec_ipf; }
            set
            {
                if (value != _ec_ipf)
                {
                    // The field is assigned before notifying so that a listener reading EC_IPF
                    // inside its handler sees the new value; swapping these two lines would hand
                    // it the old one.
                    _ec_ipf = value;
                    // The lambda refers to the property itself rather than to a string, so a
                    // rename of EC_IPF is checked by the compiler and carried into this call.
                    RaisePropertyChanged(() => EC_IPF);
                }
            }
        }

        public bool EC_MFF
        {
            get { return _ec_mff; }
            set
            {
                if (value != _ec_mff)
                {
                    _ec_mff = value;
                    RaisePropertyChanged(() => EC_MFF);
                }
            }
        }

        public bool EC_EVR
        {
            get { return _ec_evr; }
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
        /// String properties compare with !=, which for strings is value equality: writing an equal
        /// string that is a different instance raises nothing, while switching between null and an
        /// empty string counts as a change and notifies.
        /// </summary>
        public string etat2_m2b
        {
            get { return _etat2_m2b; }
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
            get { return _ec_mfd; }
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
            get { return _ec_mftm; }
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
            get { return _ec_mfch; }
            set
            {
                if (value != _ec_mfch)
                {
                    _ec_mfch = value;
                    RaisePropertyChanged(() => EC_MFCH);
                }
            }
        }

        public bool EC_MFG
        {
            get { return _ec_mfg; }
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
        /// Same guard as the other strings; null is accepted, stored and notified like any other
        /// value when it differs from the current one.
        /// </summary>
        public string ForcedMarchReason
        {
            get { return _forcedMarchReason; }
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
            get { return _ec_couv; }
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
            get { return _etat3_m2b; }
            set
            {
                if (value != _etat3_m2b)
                {
                    _etat3_m2b = value;
                    RaisePropertyChanged(() => etat3_m2b);
                }
            }
        }

        public string errors
        {
            get { return _errors; }
            set
            {
                if (value != _errors)
                {
                    _errors = value;
                    RaisePropertyChanged(() => errors);
                }
            }
        }

        public bool W_NOCAL
        {
            get { return _w_nocal; }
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
        /// Both the getter and the setter use _err_call, so a rename of that field must be applied
        /// to the read, the comparison and the assignment here together.
        /// </summary>
        public bool ERR_CAL
        {
            get { return _err_call; }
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
            get { return _err_temp; }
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
            get { return _ERR_TEST; }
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
            get { return _err_link; }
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
        /// alarms is stored as a plain string with the same equality guard; none of the bool flags
        /// in this part are computed from it, so any code that interprets this string must set
        /// those flags separately.
        /// </summary>
        public string alarms
        {
            get { return _alarms; }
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
            get { return _w_tmin; }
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
            get { return _w_gel; }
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
            get { return _w_ilow; }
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
            get { return _w_ihigh; }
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
            get { return _w_nsecu; }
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
            get { return _w_evro; }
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
            get { return _w_nhigh; }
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
        /// Unlike its neighbours, this setter has no equality check: every write stores the value
        /// and notifies, so writing 21.5 twice raises two notifications and bound views refresh
        /// each time.
        /// </summary>
        public double water_temp
        {
            get { return _water_temp; }
            set
            {
                _water_temp = value;
                RaisePropertyChanged(() => water_temp);
            }
        }

        /// <summary>
        /// The Celsius, Fahrenheit and combined text properties are stored independently of
        /// water_temp; setting the number does not update them, so whatever writes water_temp must
        /// also write these strings to keep the display consistent.
        /// </summary>
        public string water_temp_celcius
        {
            get { return _water_temp_celcius; }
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
            get { return _water_temp_fahrenheit; }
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
            get { return _water_temp_celcius_fahrenheit; }
            set
            {
                if (value != _water_temp_celcius_fahrenheit)
                {
                    _water_temp_celcius_fahrenheit = value;
                    RaisePropertyChanged(() => water_temp_celcius_fahrenheit);
                }
            }
        }


        /// <summary>
        /// Doubles compare with Equals rather than !=, which changes two edge cases: double.Equals
        /// treats NaN as equal to NaN, so writing NaN over a stored NaN is skipped, and it treats
        /// 0.0 and -0.0 as equal, so that write is skipped too. Any other difference, however
        /// small, notifies.
        /// </summary>
        public double filt_clc
        {
            get { return _filt_clc; }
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
        /// The comparison is exact with no tolerance: a stored 0.3 overwritten by 0.1 + 0.2, which
        /// is 0.30000000000000004 in double arithmetic, counts as a change and raises a
        /// notification.
        /// </summary>
        public double level
        {
            get { return _level; }
            set
            {
                if (!value.Equals(_level))
                {
                    _level = value;
                    RaisePropertyChanged(() => level);
                }
            }
        }

        public double power_clc
        {
            get { return _power_clc; }
            set
            {
                if (!value.Equals(_power_clc))
                {
                    // As in every guarded setter here, the new value is stored before
                    // RaisePropertyChanged runs, so handlers reading power_clc during the
                    // notification already see it.
                    _power_clc = value;
                    RaisePropertyChanged(() => power_clc);
                }
            }
        }

    }
}
