/*
 * Exposes bindable properties on the view model. Each property reads and writes a private backing
 * field declared elsewhere in the partial class. Setters return early when the value has not
 * changed, and otherwise raise an MvvmCross property-changed notification so bound views refresh.
 * A few raw values have read-only companion properties ending in _display that compute a scaled
 * value on each read. Their raw setters also raise the companion's notification, because a
 * computed property has no setter of its own to announce a change. Related values, such as a
 * string and its hour counts or a status string and its flags, are stored independently and never
 * update each other here.
 */
using System;
using Xamarin.Forms;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

using Acr.UserDialogs;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Library_Wifi_Xamarin.Controllers;



namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// Double setters compare through the getter with Equals rather than ==. So assigning NaN
        /// over NaN counts as unchanged, and switching between 0.0 and -0.0 raises no notification,
        /// since Equals treats both pairs as equal.
        /// </summary>
        public double ax2_off_halfhours {
            get { return _ax2_off_halfhours; }
            set
            {
                if (value.Equals(ax2_off_halfhours)) return;
                _ax2_off_halfhours = value;
                RaisePropertyChanged(() => ax2_off_halfhours);
            }
        }


        /// <summary>
        /// String setters use ==, which compares contents ordinally. Assigning null over null
        /// returns early, but null and an empty string differ, so switching between them notifies.
        /// </summary>
        public string prj_auto
        {
            get { return _prj_auto; }
            set
            {
                if (value == _prj_auto) return;
                _prj_auto = value;
                RaisePropertyChanged(() => prj_auto);
            }
        }


        public double prj_auto_halfhours {
            get { return _prj_auto_halfhours; }
            set
            {
                if (value.Equals(prj_auto_halfhours)) return;
                _prj_auto_halfhours = value;
                RaisePropertyChanged(() => prj_auto_halfhours);
            }
        }


        /// <summary>
        /// Although named as an index, the value is a double and uses the same Equals-based change
        /// check as the other double properties.
        /// </summary>
        public double default_time_index
        {
            get { return _default_time_index; }
            set
            {
                if (value.Equals(default_time_index)) return;
                _default_time_index = value;
                RaisePropertyChanged(() => default_time_index);
            }
        }


        public string aux1_clc
        {
            get { return _aux1_clc; }
            set
            {
                if (value == _aux1_clc) return;
                _aux1_clc = value;
                RaisePropertyChanged(() => aux1_clc);
            }
        }


        public double aux1_clc_halfhours {
            get { return _aux1_clc_halfhours; }
            set
            {
                if (value.Equals(aux1_clc_halfhours)) return;
                _aux1_clc_halfhours = value;
                RaisePropertyChanged(() => aux1_clc_halfhours);
            }
        }


        public string elb_conf1
        {
            get { return _elb_conf1; }
            set
            {
                if (value == _elb_conf1) return;
                _elb_conf1 = value;
                RaisePropertyChanged(() => elb_conf1);
            }
        }


        /// <summary>
        /// Int setter: only an exact value change stores and notifies; no range is enforced here.
        /// </summary>
        public int ELB_CELL
        {
            get { return _ELB_CELL; }
            set
            {
                if (value == _ELB_CELL) return;
                _ELB_CELL = value;
                RaisePropertyChanged(() => ELB_CELL);
            }
        }


        /// <summary>
        /// Enum values compare by their underlying value, so any change of member stores and
        /// notifies. A cast number outside the defined members is also accepted.
        /// </summary>
        public ModesXlc ELB_XLC
        {
            get { return _ELB_XLC; }
            set
            {
                if (value == _ELB_XLC) return;
                _ELB_XLC = value;
                RaisePropertyChanged(() => ELB_XLC);
            }
        }


        /// <summary>
        /// Boolean flags notify only when they flip; assigning the current value again does
        /// nothing.
        /// </summary>
        public bool ELB_XOEM
        {
            get { return _ELB_XOEM; }
            set
            {
                if (value == _ELB_XOEM) return;
                _ELB_XOEM = value;
                RaisePropertyChanged(() => ELB_XOEM);
            }
        }


        public string elb_conf2
        {
            get { return _elb_conf2; }
            set
            {
                if (value == _elb_conf2) return;
                _elb_conf2 = value;
                RaisePropertyChanged(() => elb_conf2);
            }
        }


        public bool ELB_ELYS
        {
            get { return _ELB_ELYS; }
            set
            {
                if (value == _ELB_ELYS) return;
                _ELB_ELYS = value;
                RaisePropertyChanged(() => ELB_ELYS);
            }
        }


        public bool ELB_RPH
        {
            get { return _ELB_RPH; }
            set
            {
                if (value == _ELB_RPH) return;
                _ELB_RPH = value;
                RaisePropertyChanged(() => ELB_RPH);
            }
        }


        public bool ELB_XPH
        {
            get { return _ELB_XPH; }
            set
            {
                if (value == _ELB_XPH) return;
                _ELB_XPH = value;
                RaisePropertyChanged(() => ELB_XPH);
            }
        }


        /// <summary>
        /// Stored as its own flag rather than derived from ELB_RPH and ELB_XPH, so changing either
        /// of those leaves this value as it was.
        /// </summary>
        public bool ELB_RPH_XPH
        {
            get { return _ELB_RPH_XPH; }
            set
            {
                if (value == _ELB_RPH_XPH) return;
                _ELB_RPH_XPH = value;
                RaisePropertyChanged(() => ELB_RPH_XPH);
            }
        }


        public bool ELB_ORP
        {
            get { return _ELB_ORP; }
            set
            {
                if (value == _ELB_ORP) return;
                _ELB_ORP = value;
                RaisePropertyChanged(() => ELB_ORP);
            }
        }


        /// <summary>
        /// Plain string property; setting it does not touch CFG_OEM or any other enum or flag in
        /// this class.
        /// </summary>
        public string cfg_ela
        {
            get { return _cfg_ela; }
            set
            {
                if (value == _cfg_ela) return;
                _cfg_ela = value;
                RaisePropertyChanged(() => cfg_ela);
            }
        }


        public ModesOem CFG_OEM
        {
            get { return _CFG_OEM; }
            set
            {
                if (value == _CFG_OEM) return;
                _CFG_OEM = value;
                RaisePropertyChanged(() => CFG_OEM);
            }
        }


        public int el_prog
        {
            get { return _el_prog; }
            set
            {
                if (value == _el_prog) return;
                _el_prog = value;
                RaisePropertyChanged(() => el_prog);
            }
        }


        public string cnt_lnk
        {
            get { return _cnt_lnk; }
            set
            {
                if (value == _cnt_lnk) return;
                _cnt_lnk = value;
                RaisePropertyChanged(() => cnt_lnk);
            }
        }



        /// <summary>
        /// Double property with no display companion, so bindings see the raw stored value.
        /// </summary>
        public double v_iprod
        {
            get { return _v_iprod; }
            set
            {
                if (value.Equals(v_iprod)) return;
                _v_iprod = value;
                RaisePropertyChanged(() => v_iprod);
            }
        }

        /// <summary>
        /// Raising ph_r_display as well as ph_r is what keeps a view bound to the scaled reading
        /// current. Without it, that view would keep the old number until something else refreshed
        /// it.
        /// </summary>
        public double ph_r
        {
            get { return _ph_r; }
            set
            {
                if (value.Equals(ph_r)) return;
                _ph_r = value;
                RaisePropertyChanged(() => ph_r);
                RaisePropertyChanged(() => ph_r_display);
            }
        }
        /// <summary>
        /// Computed on each read by dividing by 20, for example a stored 144 reads as 7.2. The
        /// literal is a double, so the result keeps its fraction.
        /// </summary>
        public double ph_r_display
        {
            get { return ph_r / 20.00; }
        }


        /// <summary>
        /// Uses a different scale from ph_r: its display divides by 10, not 20.
        /// </summary>
        public double ph_set
        {
            get { return _ph_set; }
            set
            {
                if (value.Equals(ph_set)) return;
                _ph_set = value;
                RaisePropertyChanged(() => ph_set);
                RaisePropertyChanged(() => ph_set_display);
            }
        }

        /// <summary>
        /// Divides the stored value by 10, so a stored 72 reads as 7.2.
        /// </summary>
        public double ph_set_display
        {
            get { return ph_set / 10.00; }
        }


        /// <summary>
        /// Change check and the extra display notification work as for ph_r, but on ints.
        /// </summary>
        public int orp_r
        {
            get { return _orp_r; }
            set
            {
                if (value == _orp_r) return;
                _orp_r = value;
                RaisePropertyChanged(() => orp_r);
                RaisePropertyChanged(() => orp_r_display);
            }
        }
        /// <summary>
        /// Integer multiply by 5, for example 130 reads as 650. In the default unchecked context,
        /// values above int.MaxValue / 5 wrap rather than throw.
        /// </summary>
        public int orp_r_display
        {
            get { return orp_r * 5; }
        }


        public int orp_set
        {
            get { return _orp_set; }
            set
            {
                if (value == _orp_set) return;
                _orp_set = value;
                RaisePropertyChanged(() => orp_set);
                RaisePropertyChanged(() => orp_set_display);
            }
        }
        /// <summary>
        /// Scaled by 10 rather than the 5 used for orp_r, so a stored 65 reads as 650.
        /// </summary>
        public int orp_set_display
        {
            get { return orp_set * 10; }
        }




        /// <summary>
        /// Boolean flag with the usual change check; nothing in this class derives it from other
        /// values.
        /// </summary>
        public bool is_XC_ZALLAZO
        {
            get
            {
                return _is_XC_ZALLAZO;
            }
            set
            {
                if (value == _is_XC_ZALLAZO) return;
                _is_XC_ZALLAZO = value;
                RaisePropertyChanged(() => is_XC_ZALLAZO);
            }
        }



        /// <summary>
        /// Unlike the other setters, there is no equality check. Every assignment, even of the same
        /// value, stores and raises a notification, so bindings refresh each time.
        /// </summary>
        public double set_temp_half_degrees
        {
            get
            {
                return _set_temp_half_degrees;
            }
            set
            {
                _set_temp_half_degrees = value;
                RaisePropertyChanged(() => set_temp_half_degrees);
            }
        }


        /// <summary>
        /// Also unguarded, and not linked to set_temp_half_degrees. Setting one leaves the other
        /// unchanged, so callers must keep both consistent themselves.
        /// </summary>
        public double set_temp_degrees
        {
            get
            {
                return _set_temp_degrees;
            }
            set
            {
                _set_temp_degrees = value;
                RaisePropertyChanged(() => set_temp_degrees);
            }
        }

        /// <summary>
        /// Kept separately from ely_on_fullhours and ely_on_halfhours. Setting the string does not
        /// recompute either count, and setting a count does not rebuild the string.
        /// </summary>
        public string ely_on
        {
            get
            {
                return _ely_on;
            }
            set
            {
                if (value == _ely_on) return;
                _ely_on = value;
                RaisePropertyChanged(() => ely_on);
            }
        }


        /// <summary>
        /// Int counterpart to ely_on; notifies only on a real change.
        /// </summary>
        public int ely_on_fullhours
        {
            get { return _ely_on_fullhours; }
            set
            {
                if (value == _ely_on_fullhours) return;
                _ely_on_fullhours = value;
                RaisePropertyChanged(() => ely_on_fullhours);
            }
        }


        /// <summary>
        /// Double counterpart to ely_on, using the Equals-based check.
        /// </summary>
        public double ely_on_halfhours {
            get { return _ely_on_halfhours; }
            set
            {
                if (value.Equals(ely_on_halfhours)) return;
                _ely_on_halfhours = value;
                RaisePropertyChanged(() => ely_on_halfhours);
            }
        }


        /// <summary>
        /// Like ely_on, independent of its full-hour and half-hour counterparts.
        /// </summary>
        public string ely_off
        {
            get
            {
                return _ely_off;
            }
            set
            {
                if (value == _ely_off) return;
                _ely_off = value;
                RaisePropertyChanged(() => ely_off);
            }
        }

        /// <summary>
        /// Int counterpart to ely_off; notifies only on a real change.
        /// </summary>
        public int ely_off_fullhours
        {
            get { return _ely_off_fullhours; }
            set
            {
                if (value == _ely_off_fullhours) return;
                _ely_off_fullhours = value;
                RaisePropertyChanged(() => ely_off_fullhours);
            }
        }


        /// <summary>
        /// Double counterpart to ely_off, using the Equals-based check.
        /// </summary>
        public double ely_off_halfhours {
            get { return _ely_off_halfhours; }
            set
            {
                if (value.Equals(ely_off_halfhours)) return;
                _ely_off_halfhours = value;
                RaisePropertyChanged(() => ely_off_halfhours);
            }
        }


        /// <summary>
        /// Still raises phox_set_display, so views bound to that name update together with the raw
        /// property.
        /// </summary>
        public double phox_set {
            get { return _phox_set; }
            set
            {
                if (value.Equals(phox_set)) return;
                _phox_set = value;
                RaisePropertyChanged(() => phox_set);
                RaisePropertyChanged(() => phox_set_display);
            }
        }

        /// <summary>
        /// Returns the stored value unscaled, so it always equals phox_set.
        /// </summary>
        public double phox_set_display
        {
            get { return phox_set; }
        }


        /// <summary>
        /// A status string stored as given. The EC_* flags below are separate fields and are not
        /// updated when this string changes.
        /// </summary>
        public string etat_m2b
        {
            get
            {
                return _etat_m2b;
            }
            set
            {
                if (value == _etat_m2b) return;
                _etat_m2b = value;
                RaisePropertyChanged(() => etat_m2b);
            }
        }

        /// <summary>
        /// Backed by a lower-case field (_ec_filt), unlike the upper-case property name. Any code
        /// reading the field directly must use that spelling.
        /// </summary>
        public bool EC_FILT
        {
            get { return _ec_filt; }
            set
            {
                if (value == _ec_filt) return;
                _ec_filt = value;
                RaisePropertyChanged(() => EC_FILT);
            }
        }


        /// <summary>
        /// Independent flag with the same early-return check as EC_FILT.
        /// </summary>
        public bool EC_PROJ
        {
            get { return _ec_proj; }
            set
            {
                if (value == _ec_proj) return;
                _ec_proj = value;
                RaisePropertyChanged(() => EC_PROJ);
            }
        }


        /// <summary>
        /// Independent flag; setting it does not affect aux1_clc or the other EC_* flags.
        /// </summary>
        public bool EC_AUX1
        {
            get { return _ec_aux1; }
            set
            {
                if (value == _ec_aux1) return;
                _ec_aux1 = value;
                RaisePropertyChanged(() => EC_AUX1);
            }
        }


        /// <summary>
        /// Independent flag; only a change of value stores and notifies.
        /// </summary>
        public bool EC_AUX2
        {
            get { return _ec_aux2; }
            set
            {
                if (value == _ec_aux2) return;
                _ec_aux2 = value;
                RaisePropertyChanged(() => EC_AUX2);
            }
        }


        /// <summary>
        /// Second status string, kept apart from etat_m2b. Assigning one does not change the other
        /// or any EC_* flag.
        /// </summary>
        public string etat1_m2b
        {
            get
            {
                return _etat1_m2b;
            }
            set
            {
                if (value == _etat1_m2b) return;
                _etat1_m2b = value;
                RaisePropertyChanged(() => etat1_m2b);
            }
        }



        #endregion

    }
}
