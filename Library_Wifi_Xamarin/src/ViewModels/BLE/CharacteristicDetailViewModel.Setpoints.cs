/*
 * Bindable state for the characteristic detail screen, kept in a partial class: flags, strings and
 * numeric readings, each with a backing field and a setter that raises change notification through
 * RaisePropertyChanged. Most setters store and notify only when the incoming value differs, so
 * rewriting an identical value sends bindings nothing. Some raw numbers get a read-only *_display
 * companion that scales the stored value on each read. The setters of those raw numbers also raise
 * the companion's notification, because the companion has no setter of its own. No property here
 * reads or writes another property's backing field, so keeping related values consistent is left
 * to whoever assigns them.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Same guard pattern as most properties below: compare with the backing field, and only on
        /// a change store it and notify. ELB_RPH, ELB_XPH, ELB_RPH_XPH and ELB_ORP are independent,
        /// and setting one leaves the others untouched.
        /// </summary>
        public bool ELB_RPH
        {
            get { return _ELB_RPH; }
            set
            {
                if (value != _ELB_RPH)
                {
                    _ELB_RPH = value;
                    // The lambda names the property as an expression rather than a string, so the
                    // notification stays tied to the property under a rename.
                    RaisePropertyChanged(() => ELB_RPH);
                }
            }
        }

        public bool ELB_XPH
        {
            get { return _ELB_XPH; }
            set
            {
                if (value != _ELB_XPH)
                {
                    _ELB_XPH = value;
                    RaisePropertyChanged(() => ELB_XPH);
                }
            }
        }

        public bool ELB_RPH_XPH
        {
            get { return _ELB_RPH_XPH; }
            set
            {
                if (value != _ELB_RPH_XPH)
                {
                    _ELB_RPH_XPH = value;
                    RaisePropertyChanged(() => ELB_RPH_XPH);
                }
            }
        }

        public bool ELB_ORP
        {
            get { return _ELB_ORP; }
            set
            {
                if (value != _ELB_ORP)
                {
                    _ELB_ORP = value;
                    RaisePropertyChanged(() => ELB_ORP);
                }
            }
        }

        /// <summary>
        /// String != compares contents, so assigning an equal string held in a different instance
        /// raises nothing, and null replacing null raises nothing either.
        /// </summary>
        public string cfg_ela
        {
            get { return _cfg_ela; }
            set
            {
                if (value != _cfg_ela)
                {
                    _cfg_ela = value;
                    RaisePropertyChanged(() => cfg_ela);
                }
            }
        }

        /// <summary>
        /// The change test uses whatever != means for ModesOem. The property then notifies only
        /// when that comparison reports a difference.
        /// </summary>
        public ModesOem CFG_OEM
        {
            get { return _CFG_OEM; }
            set
            {
                if (value != _CFG_OEM)
                {
                    _CFG_OEM = value;
                    RaisePropertyChanged(() => CFG_OEM);
                }
            }
        }

        public int el_prog
        {
            get { return _el_prog; }
            set
            {
                if (value != _el_prog)
                {
                    _el_prog = value;
                    RaisePropertyChanged(() => el_prog);
                }
            }
        }

        public string cnt_lnk
        {
            get { return _cnt_lnk; }
            set
            {
                if (value != _cnt_lnk)
                {
                    _cnt_lnk = value;
                    RaisePropertyChanged(() => cnt_lnk);
                }
            }
        }

        /// <summary>
        /// The test uses double.Equals instead of !=, which makes NaN equal to NaN. A second NaN
        /// assignment therefore raises nothing. The getter it compares against simply returns the
        /// same backing field.
        /// </summary>
        public double v_iprod
        {
            get { return _v_iprod; }
            set
            {
                if (!value.Equals(v_iprod))
                {
                    _v_iprod = value;
                    RaisePropertyChanged(() => v_iprod);
                }
            }
        }

        public double ph_r
        {
            get { return _ph_r; }
            set
            {
                if (!value.Equals(ph_r))
                {
                    _ph_r = value;
                    RaisePropertyChanged(() => ph_r);
                    // ph_r_display is computed and has no setter, so this extra notification is
                    // the only way its bindings learn that the shown value changed; dropping it
                    // would leave them showing a stale number.
                    RaisePropertyChanged(() => ph_r_display);
                }
            }
        }

        public double ph_r_display
        {
            // Computed on every read from the raw value and never stored: a raw 150 shows as 7.5.
            get { return ph_r / 20.0; }
        }

        public double etat
        {
            get { return _etat; }
            set
            {
                // Unlike the Equals-based setters, this uses != on a double. NaN != NaN is true,
                // so assigning NaN raises a notification every time even when NaN is already
                // stored.
                if (value != _etat)
                {
                    _etat = value;
                    RaisePropertyChanged(() => etat);
                }
            }
        }

        public double erreur
        {
            get { return _erreur; }
            set
            {
                // Same != comparison as etat, with the same NaN behaviour.
                if (value != _erreur)
                {
                    _erreur = value;
                    RaisePropertyChanged(() => erreur);
                }
            }
        }

        public double ph_set
        {
            get { return _ph_set; }
            set
            {
                if (!value.Equals(ph_set))
                {
                    _ph_set = value;
                    RaisePropertyChanged(() => ph_set);
                    // Keeps bindings on ph_set_display in step, for the same reason as ph_r above.
                    RaisePropertyChanged(() => ph_set_display);
                }
            }
        }

        public double ph_set_display
        {
            // Divides by 10, not by 20 as ph_r_display does, so the raw setpoint and raw reading
            // are on different scales: a raw 72 shows as 7.2.
            get { return ph_set / 10.0; }
        }

        public int orp_r
        {
            get { return _orp_r; }
            set
            {
                if (value != _orp_r)
                {
                    _orp_r = value;
                    RaisePropertyChanged(() => orp_r);
                    // Needed so bindings on the computed orp_r_display refresh when the raw value
                    // changes.
                    RaisePropertyChanged(() => orp_r_display);
                }
            }
        }

        public int orp_r_display
        {
            // Integer multiply by 5: a raw 140 shows as 700. In C#'s default unchecked context,
            // raw values above int.MaxValue / 5 wrap around.
            get { return orp_r * 5; }

        }

        public int orp_set
        {
            get { return _orp_set; }
            set
            {
                if (value != _orp_set)
                {
                    _orp_set = value;
                    RaisePropertyChanged(() => orp_set);
                    // Refreshes bindings on the computed orp_set_display.
                    RaisePropertyChanged(() => orp_set_display);
                }
            }
        }

        public int orp_set_display
        {
            // Scale is 10 here against 5 for orp_r_display: a raw 65 shows as 650, while the same
            // raw number as a reading would show as 325.
            get { return orp_set * 10; }
        }

        public bool is_XC_ZALLAZO
        {
            get { return _is_XC_ZALLAZO; }
            set
            {
                if (value != _is_XC_ZALLAZO)
                {
                    _is_XC_ZALLAZO = value;
                    RaisePropertyChanged(() => is_XC_ZALLAZO);
                }
            }
        }

        /// <summary>
        /// No equality guard, so every assignment raises a notification, including one that repeats
        /// the current value.
        /// </summary>
        public double set_temp_half_degrees
        {
            get { return _set_temp_half_degrees; }
            set
            {
                _set_temp_half_degrees = value;
                RaisePropertyChanged(() => set_temp_half_degrees);
            }
        }

        /// <summary>
        /// Also unguarded. This property and set_temp_half_degrees are stored separately, and
        /// neither setter updates the other.
        /// </summary>
        public double set_temp_degrees
        {
            get { return _set_temp_degrees; }
            set
            {
                _set_temp_degrees = value;
                RaisePropertyChanged(() => set_temp_degrees);
            }
        }

        /// <summary>
        /// ely_on, ely_on_fullhours and ely_on_halfhours are three separately stored values. None
        /// of their setters derives one from another.
        /// </summary>
        public string ely_on
        {
            get { return _ely_on; }
            set
            {
                if (value != _ely_on)
                {
                    _ely_on = value;
                    RaisePropertyChanged(() => ely_on);
                }
            }
        }

        public int ely_on_fullhours
        {
            get { return _ely_on_fullhours; }
            set
            {
                if (value != _ely_on_fullhours)
                {
                    _ely_on_fullhours = value;
                    RaisePropertyChanged(() => ely_on_fullhours);
                }
            }
        }

        public double ely_on_halfhours
        {
            get { return _ely_on_halfhours; }
            set
            {
                // Equals-based guard on a double, as with v_iprod: repeated NaN raises nothing.
                if (!value.Equals(ely_on_halfhours))
                {
                    _ely_on_halfhours = value;
                    RaisePropertyChanged(() => ely_on_halfhours);
                }
            }
        }

        /// <summary>
        /// The ely_off trio is stored like the ely_on trio, with no setter linking the string to
        /// the two numeric forms.
        /// </summary>
        public string ely_off
        {
            get { return _ely_off; }
            set
            {
                if (value != _ely_off)
                {
                    _ely_off = value;
                    RaisePropertyChanged(() => ely_off);
                }
            }
        }

        public int ely_off_fullhours
        {
            get { return _ely_off_fullhours; }
            set
            {
                if (value != _ely_off_fullhours)
                {
                    _ely_off_fullhours = value;
                    RaisePropertyChanged(() => ely_off_fullhours);
                }
            }
        }

        public double ely_off_halfhours
        {
            get { return _ely_off_halfhours; }
            set
            {
                if (!value.Equals(ely_off_halfhours))
                {
                    _ely_off_halfhours = value;
                    RaisePropertyChanged(() => ely_off_halfhours);
                }
            }
        }

        public double phox_set
        {
            get { return _phox_set; }
            set
            {
                if (!value.Equals(phox_set))
                {
                    _phox_set = value;
                    RaisePropertyChanged(() => phox_set);
                    // phox_set_display returns phox_set unscaled, but it is still a separate bound
                    // property, so it needs its own notification.
                    RaisePropertyChanged(() => phox_set_display);
                }
            }
        }

        public double phox_set_display
        {
            get { return phox_set; }
        }

        /// <summary>
        /// The raw etat_m2b string and the EC_FILT, EC_PROJ, EC_AUX1 and EC_AUX2 flags below are
        /// stored independently; assigning the string does not set any flag.
        /// </summary>
        public string etat_m2b
        {
            get { return _etat_m2b; }
            set
            {
                if (value != _etat_m2b)
                {
                    _etat_m2b = value;
                    RaisePropertyChanged(() => etat_m2b);
                }
            }
        }
        /// <summary>
        /// Plain guarded flag. The string properties do not write it, so it changes only when
        /// assigned directly.
        /// </summary>
        public bool EC_FILT
        {
            get { return _ec_filt; }
            set
            {
                if (value != _ec_filt)
                {
                    _ec_filt = value;
                    RaisePropertyChanged(() => EC_FILT);
                }
            }
        }
        public bool EC_PROJ
        {
            get { return _ec_proj; }
            set
            {
                if (value != _ec_proj)
                {
                    _ec_proj = value;
                    RaisePropertyChanged(() => EC_PROJ);
                }
            }
        }
        public bool EC_AUX1
        {
            get { return _ec_aux1; }
            set
            {
                if (value != _ec_aux1)
                {
                    _ec_aux1 = value;
                    RaisePropertyChanged(() => EC_AUX1);
                }
            }
        }
        public bool EC_AUX2
        {
            get { return _ec_aux2; }
            set
            {
                if (value != _ec_aux2)
                {
                    _ec_aux2 = value;
                    RaisePropertyChanged(() => EC_AUX2);
                }
            }
        }
        /// <summary>
        /// etat1_m2b is likewise stored apart from EC_IPF, EC_MFF and EC_EVR, with no setter
        /// deriving one from the other.
        /// </summary>
        public string etat1_m2b
        {
            get { return _etat1_m2b; }
            set
            {
                if (value != _etat1_m2b)
                {
                    _etat1_m2b = value;
                    RaisePropertyChanged(() => etat1_m2b);
                }
            }
        }
        public bool EC_IPF
        {
            get { return _ec_ipf; }
            set
            {
                if (value != _ec_ipf)
                {
                    _ec_ipf = value;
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
        /// etat2_m2b is stored separately from the EC_MFD, EC_MFTM, EC_MFCH and EC_MFG flags that
        /// follow it.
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
        /// Free-text string with the same content-based change guard as the other strings.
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
        /// <summary>
        /// Guarded flag, set independently of etat3_m2b below.
        /// </summary>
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

        /// <summary>
        /// Holds whatever text is assigned and notifies only when the content differs, so repeating
        /// the same error text does not re-raise.
        /// </summary>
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
    }
}
