/*
 * Exposes a set of readings, status flags, configuration strings and display texts as bindable
 * properties for a view. Every property follows one pattern: the getter returns a backing field,
 * and the setter compares the new value with it, stores it and calls RaisePropertyChanged only
 * when they differ. Bound views therefore refresh once per real change and not on repeated writes
 * of the same value. The properties are independent: no setter touches another field or raises
 * another property's notification, so a value and its matching display text or visibility flag
 * must each be set by the caller. Nothing here reads the device; values come in only through the
 * setters.
 */
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Net.Http;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels;
using Xamarin.Forms;
using Plugin.DeviceInfo;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Initialised to 1 rather than the int default of 0.
        /// </summary>
        private int     _el_prog = 1;


        /// <summary>
        /// Double setters compare with Equals, not !=, which matters in two edge cases. Writing NaN
        /// over a stored NaN counts as no change, whereas NaN != NaN is true and would raise on
        /// every write. Writing -0.0 over 0.0 also counts as equal, so the stored zero stays and
        /// nothing is raised. Setting 2.5 over 0.0 stores 2.5 and raises exactly one notification.
        /// </summary>
        public double el_poolv 
        {
            get { return _el_poolv; }
            set
            {
                if (!value.Equals(_el_poolv))
                {
                    _el_poolv = value;
                    // The lambda names the property by expression rather than by a string literal,
                    // so renaming the property keeps the notification name in step.
                    RaisePropertyChanged(() => el_poolv);
                }
            }            
        }

        public double cnt_prod 
        {
            get { return _cnt_prod; }
            set
            {
                if (!value.Equals(_cnt_prod))
                {
                    _cnt_prod = value;
                    RaisePropertyChanged(() => cnt_prod);
                }
            }
        }
        /// <summary>
        /// Boolean setters raise only on a real flip. Writing true over true does nothing, so views
        /// watching the flag see one event per transition.
        /// </summary>
        public bool EC_PPE_OX
        {
            get { return _EC_PPE_OX; }
            set
            {
                if (value != _EC_PPE_OX)
                {
                    _EC_PPE_OX = value;
                    RaisePropertyChanged(() => EC_PPE_OX);
                }
            }
        }
        /// <summary>
        /// String != compares text, not references, so a different string object with the same text
        /// raises nothing. Null and the empty string count as different, so switching between them
        /// does raise.
        /// </summary>
        public string err_mox
        {
            get 
            {
                return _err_mox;
            }
            set
            {
                if (value != _err_mox)
                {
                    _err_mox = value;
                    RaisePropertyChanged(() => err_mox);                    
                }
            }
        }
        public bool ERR_CMORP
        {
            get { return _ERR_CMORP; }
            set
            {
                if (value != _ERR_CMORP)
                {
                    _ERR_CMORP = value;
                    RaisePropertyChanged(() => ERR_CMORP);
                }
            }
        }
        public bool EC_BVOX
        {
            get { return _EC_BVOX; }
            set
            {
                if (value != _EC_BVOX)
                {
                    _EC_BVOX = value;
                    RaisePropertyChanged(() => EC_BVOX);
                }
            }
        }
        public bool EC_BVPH
        {
            get { return _EC_BVPH; }
            set
            {
                if (value != _EC_BVPH)
                {
                    _EC_BVPH = value;
                    RaisePropertyChanged(() => EC_BVPH);
                }
            }
        }
        public bool EH_VMAXX
        {
            get { return _EH_VMAXX; }
            set
            {
                if (value != _EH_VMAXX)
                {
                    _EH_VMAXX = value;
                    RaisePropertyChanged(() => EH_VMAXX);
                }
            }
        }
        /// <summary>
        /// The text is stored exactly as given; the setter does no parsing, trimming or validation.
        /// </summary>
        public string mode_ph
        {
            get { return _mode_ph; }
            set
            {
                if (value != _mode_ph)
                {
                    _mode_ph = value;
                    RaisePropertyChanged(() => mode_ph);
                }
            }
        }
        public string etat_mph
        {
            get { return _etat_mph; }
            set
            {
                if (value != _etat_mph)
                {
                    _etat_mph = value;
                    RaisePropertyChanged(() => etat_mph);
                }
            }
        }
        public bool EH_PPE_PH
        {
            get { return _EH_PPE_PH; }
            set
            {
                if (value != _EH_PPE_PH)
                {
                    _EH_PPE_PH = value;
                    RaisePropertyChanged(() => EH_PPE_PH);
                }
            }
        }
        public string err_mph
        {
            get { return _err_mph; }
            set
            {
                if (value != _err_mph)
                {
                    _err_mph = value;
                    RaisePropertyChanged(() => err_mph);
                }
            }
        }
        public bool EH_VMAXP
        {
            get { return _EH_VMAXP; }
            set
            {
                if (value != _EH_VMAXP)
                {
                    _EH_VMAXP = value;
                    RaisePropertyChanged(() => EH_VMAXP);
                }
            }
        }
        /// <summary>
        /// Numeric setters apply no range or unit checks; any double, including negatives or
        /// infinity, is stored and raised.
        /// </summary>
        public double x_power
        {
            get { return _x_power; }
            set
            {
                if (!value.Equals(_x_power))
                {
                    _x_power = value;
                    RaisePropertyChanged(() => x_power);
                }
            }
        }
        /// <summary>
        /// Same Equals-based check as the other doubles, so writing 3.0 twice raises only on the
        /// first write.
        /// </summary>
        public double n_prod
        {
            get { return _n_prod; }
            set
            {
                if (!value.Equals(_n_prod))
                {
                    _n_prod = value;
                    RaisePropertyChanged(() => n_prod);
                }
            }
        }
        public double el_sel
        {
            get { return _el_sel; }
            set
            {
                if (!value.Equals(_el_sel))
                {
                    _el_sel = value;
                    RaisePropertyChanged(() => el_sel);
                }
            }
        }
        public double phox_r
        {
            get { return _phox_r; }
            set
            {
                if (!value.Equals(_phox_r))
                {
                    _phox_r = value;
                    RaisePropertyChanged(() => phox_r);
                }
            }
        }
        public double phox_ema
        {
            get { return _phox_ema; }
            set
            {
                if (!value.Equals(_phox_ema))
                {    _phox_ema = value;
                    RaisePropertyChanged(() => phox_ema);
                }
            }
        }
        public string m2b_conf1
        {
            get { return _m2b_conf1; }
            set
            {
                if (value != _m2b_conf1)
                {
                    _m2b_conf1 = value;
                    RaisePropertyChanged(() => m2b_conf1);
                }

            }
        }
        /// <summary>
        /// The property name differs in case from its field _m2b_pvv. The lambda must name the
        /// property, not the field, or bindings listening for M2B_PVV would not hear the change.
        /// </summary>
        public string M2B_PVV
        {
            get { return _m2b_pvv; }
            set
            {
                if (value != _m2b_pvv)
                {
                    _m2b_pvv = value;
                    RaisePropertyChanged(() => M2B_PVV);
                }
            }
        }
        /// <summary>
        /// The setter raises only M2B_PRJ. A view bound to M2B_PRJ_display is not refreshed unless
        /// that text is set as well.
        /// </summary>
        public Proj M2B_PRJ
        {
            get { return _m2b_prj; }
            set
            {
                if (value != _m2b_prj)
                {
                    _m2b_prj = value;
                    RaisePropertyChanged(() => M2B_PRJ);
                }
            }
        }
        public string M2B_PRJ_display
        {
            get { return _m2b_prj_display; }
            set
            {
                if (value != _m2b_prj_display)
                {
                    _m2b_prj_display = value;
                    RaisePropertyChanged(() => M2B_PRJ_display);
                }
            }
        }
        /// <summary>
        /// Same pairing as M2B_PRJ: this value, M2B_AX1_display and Aux1ModeIsVisible are each
        /// stored and notified on their own.
        /// </summary>
        public Aux1 M2B_AX1
        {
            get { return _m2b_aux1; }
            set
            {
                if (value != _m2b_aux1)
                {
                    _m2b_aux1 = value;
                    RaisePropertyChanged(() => M2B_AX1);
                }
            }
        }
        public string M2B_AX1_display
        {
            get { return _m2b_ax1_display; }
            set
            {
                if (value != _m2b_ax1_display)
                {
                    _m2b_ax1_display = value;
                    RaisePropertyChanged(() => M2B_AX1_display);
                }
            }
        }

        /// <summary>
        /// Hiding a feature with this flag leaves its values in place, so they show again unchanged
        /// when the flag returns to true.
        /// </summary>
        public bool Aux1ModeIsVisible
        {
            get { return _aux1ModeIsVisible; }
            set
            {
                if (value != _aux1ModeIsVisible)
                {
                    _aux1ModeIsVisible = value;
                    RaisePropertyChanged(() => Aux1ModeIsVisible);
                }
            }
        }

        public string m2b_conf2
        {
            get { return _m2b_conf2; }
            set
            {
                if (value != _m2b_conf2)
                {
                    _m2b_conf2 = value;
                    RaisePropertyChanged(() => m2b_conf2);
                }
            }
        }
        /// <summary>
        /// Paired with M2B_NIV_display and WaterLevelIsVisible, each of which must be set
        /// separately.
        /// </summary>
        public WaterLevels M2B_NIV //Niveau
        {
            get { return _m2b_niv; }
            set
            {
                if (value != _m2b_niv)
                {
                    _m2b_niv = value;
                    RaisePropertyChanged(() => M2B_NIV);
                }
            }
        }
        public string M2B_NIV_display
        {
            get { return _m2b_niv_display; }
            set
            {
                if (value != _m2b_niv_display)
                {
                    _m2b_niv_display = value;
                    RaisePropertyChanged(() => M2B_NIV_display);
                }
            }
        }

        public bool WaterLevelIsVisible //Water Level feature visibility
        {
            get
            {
                return _waterLevelIsVisible;
            }
            set
            {
                if (value != _waterLevelIsVisible)
                {
                    _waterLevelIsVisible = value;
                    RaisePropertyChanged(() => WaterLevelIsVisible);

                }
            }

        }

        public bool M2B_PCH
        {
            get { return _m2b_pch; }
            set
            {
                if (value != _m2b_pch)
                {
                    _m2b_pch = value;
                    RaisePropertyChanged(() => M2B_PCH);
                }
            }
        }
        public string M2B_AUX2
        {
            get { return _m2b_aux2; }
            set
            {
                if (value != _m2b_aux2)
                {
                    _m2b_aux2 = value;
                    RaisePropertyChanged(() => M2B_AUX2);
                }
            }
        }
        public string m2b_conf3
        {
            get { return _m2b_conf3; }
            set
            {
                if (value != _m2b_conf3)
                {
                    _m2b_conf3 = value;
                    RaisePropertyChanged(() => m2b_conf3);
                }
            }
        }
        public string m2b_conf4
        {
            get { return _m2b_conf4; }
            set
            {
                if (value != _m2b_conf4)
                {
                    _m2b_conf4 = value;
                    RaisePropertyChanged(() => m2b_conf4);
                }
            }
        }
        /// <summary>
        /// Integer setters compare with plain !=, so every distinct int raises once, including 0
        /// after a nonzero value; no bounds are enforced.
        /// </summary>
        public int EL_LUM
        {
            get { return _el_lum; }
            set
            {
                if (value != _el_lum)
                {
                    _el_lum = value;
                    RaisePropertyChanged(() => EL_LUM);
                }
            }
        }
        public int EL_SPD
        {
            get { return _el_spd; }
            set
            {
                if (value != _el_spd)
                {
                    _el_spd = value;
                    RaisePropertyChanged(() => EL_SPD);
                }
            }
        }
        /// <summary>
        /// The icon is held as a string, and the view receives whatever text is set. A null value
        /// is stored and raised like any other.
        /// </summary>
        public string Aux1Icon
        {
            get
            {
                return _aux1Icon;
            }
            set
            {
                if (value != _aux1Icon)
                {
                    _aux1Icon = value;
                    RaisePropertyChanged(() => Aux1Icon);
                }
            }
        }
        /// <summary>
        /// Setting this flag does not change Aux1Icon or M2B_AX1, so callers keep them consistent
        /// themselves.
        /// </summary>
        public bool IsHeater
        {
            get
            {
                return _isHeater;
            }
            set
            {
                if (value != _isHeater)
                {
                    _isHeater = value;
                    RaisePropertyChanged(() => IsHeater);
                }
            }
        }
        /// <summary>
        /// Performs no setup: each property keeps its field's initial value until a setter is
        /// called.
        /// </summary>
        public CharacteristicDetailViewModel()
        {

        }
    }
}
