/*
 * Exposes a set of flags, mode and state strings, numeric readings and configuration values of
 * CharacteristicWifiDetailViewModel as properties that notify listeners when they change. Every
 * property reads and writes its own backing field and, in its setter, assigns and calls
 * RaisePropertyChanged only when the incoming value differs from the stored one. Writing a value
 * twice therefore raises one notification, not two. The backing fields are shared with the rest of
 * the partial class, and any code that writes a field directly instead of going through the
 * property updates the value without raising a notification.
 */
using System;
using Library_Wifi_Xamarin.Controllers;

using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        #region Accessors methods

        /// <summary>
        /// Boolean flags follow one pattern: with ERR_FILT already true, setting true again leaves
        /// everything untouched, while setting false stores false and then raises a single
        /// notification naming ERR_FILT.
        /// </summary>
        public bool ERR_FILT
        {
            get { return _ERR_FILT; }
            set
            {
                if (value != _ERR_FILT)
                {
                    _ERR_FILT = value;
                    // The field is assigned before the notification so that a listener reading
                    // ERR_FILT inside its handler sees the new value, not the old one. The lambda
                    // names the property in code, so renaming the property keeps the notification
                    // argument in step.
                    RaisePropertyChanged(() => ERR_FILT);
                }
            }
        }
        public bool ERR_MORP
        {
            get { return _ERR_MORP; }
            set
            {
                if (value != _ERR_MORP)
                {
                    _ERR_MORP = value;
                    RaisePropertyChanged(() => ERR_MORP);
                }
            }
        }
        public bool NO_LINK
        {
            get { return _NO_LINK; }
            set
            {
                if (value != _NO_LINK)
                {
                    _NO_LINK = value;
                    RaisePropertyChanged(() => NO_LINK);
                }
            }
        }
        /// <summary>
        /// String properties compare with the string equality operator, which matches by content.
        /// An equal string from another source raises nothing, but changing from null to an empty
        /// string counts as a change and raises a notification.
        /// </summary>
        public string mode_orp
        {
            get { return _mode_orp; }
            set
            {
                if (value != _mode_orp)
                {
                    _mode_orp = value;
                    RaisePropertyChanged(() => mode_orp);
                }
            }
        }

        /// <summary>
        /// Whether assigning a new ModesORP raises a notification depends on how ModesORP defines
        /// the != operator, since the setter relies on it alone.
        /// </summary>
        public ModesORP MF_ORP
        {
            get { return _MF_ORP; }
            set
            {
                if (value != _MF_ORP)
                {
                    _MF_ORP = value;
                    RaisePropertyChanged(() => MF_ORP);
                }
            }
        }

        /// <summary>
        /// MF_ORP_index is stored apart from MF_ORP, and neither setter touches the other. A caller
        /// that changes one must set the other itself if the two are meant to agree.
        /// </summary>
        public int MF_ORP_index
        {
            get { return _MF_ORP_index; }
            set
            {
                if (value != _MF_ORP_index)
                {
                    _MF_ORP_index = value;
                    RaisePropertyChanged(() => MF_ORP_index);
                }
            }
        }

        /// <summary>
        /// etat_mox behaves like the other string properties: a change is detected by content, and
        /// null and empty are treated as different values.
        /// </summary>
        public string etat_mox {
            get { return _etat_mox; }
            set
            {
                if (value != _etat_mox)
                {
                    _etat_mox = value;
                    RaisePropertyChanged(() => etat_mox);
                }
            }
        }

        /// <summary>
        /// EC_PPE_OX is an independent flag. Setting it changes no other property here.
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
        /// err_mox follows the same content comparison as the other strings, so re-sending an
        /// identical text leaves bound views unnotified.
        /// </summary>
        public string err_mox
        {
            get { return _err_mox; }
            set
            {
                if (value != _err_mox)
                {
                    _err_mox = value;
                    RaisePropertyChanged(() => err_mox);
                }
            }
        }

        /// <summary>
        /// ERR_CMORP raises only its own notification. No flag in this group derives from another.
        /// </summary>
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
        /// mode_ph and etat_mph are separate strings, each with its own field and notification.
        /// Setting one never refreshes the other.
        /// </summary>
        public string mode_ph {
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

        public string etat_mph {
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
        public string err_mph {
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
        /// Double properties compare with Equals instead of !=. Because Equals treats NaN as equal
        /// to NaN, assigning NaN to an x_power that already holds NaN raises nothing. With != the
        /// setter would see a change every time and notify again.
        /// </summary>
        public double x_power {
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
        
        public double n_prod {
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

        /// <summary>
        /// Equals does an exact comparison, so 7.0 then 7.0000001 is a change and raises a
        /// notification. No tolerance is applied.
        /// </summary>
        public double el_sel {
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

        public double phox_r {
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
        public double phox_ema {
            get { return _phox_ema; }
            set
            {
                if (!value.Equals(_phox_ema))
                {
                    _phox_ema = value;
                    RaisePropertyChanged(() => phox_ema);
                }
            }
        }
       
        /// <summary>
        /// m2b_conf1 through m2b_conf4 are four independent strings, each notified only under its
        /// own name.
        /// </summary>
        public string m2b_conf1 {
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
        /// The notification names the property M2B_PVV, not the lower-case backing field _m2b_pvv,
        /// so bindings must target the property name.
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
        /// M2B_PRJ and M2B_PRJ_display are kept in separate fields. Assigning a new Proj does not
        /// rebuild the display string, and the change test uses Proj's own != operator.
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
        /// M2B_AX1, M2B_AX1_display and Aux1ModeIsVisible are set independently. Changing the Aux1
        /// value alters neither the text nor the visibility flag, so each must be assigned by the
        /// caller.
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
        /// Aux1ModeIsVisible raises a notification only on a real change, so assigning the same
        /// visibility again does nothing.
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

        public string m2b_conf2 {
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
        /// M2B_NIV follows the same pattern as M2B_AX1. M2B_NIV_display and WaterLevelIsVisible
        /// keep their old values until written separately.
        /// </summary>
        public WaterLevels M2B_NIV {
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

        public string M2B_NIV_display {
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

        public bool WaterLevelIsVisible
        {
            get { return _waterLevelIsVisible; }
            set
            {
                if (value != _waterLevelIsVisible)
                {
                    _waterLevelIsVisible = value;
                    RaisePropertyChanged(() => WaterLevelIsVisible);
                }
            }
        }

        /// <summary>
        /// M2B_PCH is a plain boolean with the usual change check. It is unrelated to the string
        /// M2B_AUX2 that follows.
        /// </summary>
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

        public string M2B_AUX2 { 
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
        
        public string m2b_conf3 {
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

        public string m2b_conf4 {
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
        /// Integer properties compare exactly. Setting EL_LUM from 5 to 5 raises nothing, while 5
        /// to 6 stores 6 and raises one EL_LUM notification.
        /// </summary>
        public int EL_LUM {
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

        /// <summary>
        /// EL_SPD is stored and notified separately from EL_LUM, so changing both raises two
        /// notifications, in the order the caller sets them.
        /// </summary>
        public int EL_SPD {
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
        /// The expression-bodied getter reads the field exactly like the block getters above. The
        /// setter keeps the same check-assign-notify order.
        /// </summary>
        public string Aux1Icon { get => _aux1Icon;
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
        /// IsHeater is a stored flag. Nothing here derives it from other values.
        /// </summary>
        public bool IsHeater { get => _isHeater;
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
        /// Because 0.0.Equals(-0.0) is true, assigning -0.0 to an el_poolv holding 0.0 raises
        /// nothing and the stored zero keeps its sign.
        /// </summary>
        public double el_poolv { get => _el_poolv;
            set
            {
                if (!value.Equals(_el_poolv))
                {
                    _el_poolv = value;
                    RaisePropertyChanged(() => el_poolv);
                }
            }
        }

        /// <summary>
        /// cnt_prod uses the same exact Equals test as the other doubles, including the NaN and
        /// signed-zero behaviour.
        /// </summary>
        public double cnt_prod { get => _cnt_prod;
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
        /// BrightnessLightIcon closes the accessor set with the standard string check: an icon name
        /// equal by content to the current one raises no notification.
        /// </summary>
        public string BrightnessLightIcon { get => _brightnessLightIcon;
            set
            {
                if (value != _brightnessLightIcon)
                {
                    _brightnessLightIcon = value;
                    RaisePropertyChanged(() => BrightnessLightIcon);
                }
            }
        }
        #endregion
    }
}
