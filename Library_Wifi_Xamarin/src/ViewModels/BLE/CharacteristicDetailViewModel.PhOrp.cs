/*
 * Holds device state for the view as a flat set of bindable properties: bool flags, string texts,
 * an ORP mode with a separate index, and double readings. Each property wraps one backing field.
 * Its setter stores the value and raises a change notification only when the new value differs, so
 * repeated identical writes stay silent and bindings refresh once per real change. The
 * notification names the property through a lambda, so a rename keeps the notified name in step.
 * No property here reads or updates another, so callers must keep any paired values consistent.
 */
using System;

using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {


        /// <summary>
        /// First of the bool flags. Assigning true twice in a row raises one notification, and
        /// assigning false afterwards raises a second one.
        /// </summary>
        public bool EC_IPS
        {
            get { return _EC_IPS; }
            set { if (value != _EC_IPS) { _EC_IPS = value; RaisePropertyChanged(() => EC_IPS); } }
        }

        public bool EC_TIRC
        {
            get { return _EC_TIRC; }
            set { if (value != _EC_TIRC) { _EC_TIRC = value; RaisePropertyChanged(() => EC_TIRC); } }
        }

        public bool EC_TEST
        {
            get { return _EC_TEST; }
            set { if (value != _EC_TEST) { _EC_TEST = value; RaisePropertyChanged(() => EC_TEST); } }
        }
        public bool EC_PHOK
        {
            get { return _EC_PHOK; }
            set { if (value != _EC_PHOK) { _EC_PHOK = value; RaisePropertyChanged(() => EC_PHOK); } }
        }
        public bool EC_UDT
        {
            get { return _EC_UDT; }
            set { if (value != _EC_UDT) { _EC_UDT = value; RaisePropertyChanged(() => EC_UDT); } }
        }

        public bool EC_DPH
        {
            get { return _EC_DPH; }
            set { if (value != _EC_DPH) { _EC_DPH = value; RaisePropertyChanged(() => EC_DPH); } }
        }

 

        /// <summary>
        /// The != on strings compares text, not references, so an equal string built elsewhere does
        /// not notify. Null and an empty string count as different, so switching between them does
        /// notify.
        /// </summary>
        public string IsActivePh
        {
            get { return _IsActivePh; }
            set { if (value != _IsActivePh) { _IsActivePh = value; RaisePropertyChanged(() => IsActivePh); } }
        }

        public string IsActiveORP
        {
            get { return _IsActiveORP; }
            set { if (value != _IsActiveORP) { _IsActiveORP = value; RaisePropertyChanged(() => IsActiveORP); } }
        }


        /// <summary>
        /// Stored exactly as assigned, including null. Nothing here parses, trims or checks the
        /// text before it reaches the binding.
        /// </summary>
        public string err_elc
        {
            get { return _err_elc; }
            set { if (value != _err_elc) { _err_elc = value; RaisePropertyChanged(() => err_elc); } }
        }
        public bool W_PHLO
        {
            get { return _W_PHLO; }
            set { if (value != _W_PHLO) { _W_PHLO = value; RaisePropertyChanged(() => W_PHLO); } }
        }
        public bool W_PHHI
        {
            get { return _W_PHHI; }
            set { if (value != _W_PHHI) { _W_PHHI = value; RaisePropertyChanged(() => W_PHHI); } }
        }

        public bool W_PHBV
        {
            get { return _W_PHBV; }
            set { if (value != _W_PHBV) { _W_PHBV = value; RaisePropertyChanged(() => W_PHBV); } }
        }

        public bool W_PHVM
        {
            get { return _W_PHVM; }
            set { if (value != _W_PHVM) { _W_PHVM = value; RaisePropertyChanged(() => W_PHVM); } }
        }

        /// <summary>
        /// The error flags are independent booleans. Any number of them can be true at once,
        /// because no setter clears or sets another flag.
        /// </summary>
        public bool ERR_DPH
        {
            get { return _ERR_DPH; }
            set { if (value != _ERR_DPH) { _ERR_DPH = value; RaisePropertyChanged(() => ERR_DPH); } }
        }
        public bool ERR_PHOX
        {
            get { return _ERR_PHOX; }
            set { if (value != _ERR_PHOX) { _ERR_PHOX = value; RaisePropertyChanged(() => ERR_PHOX); } }
        }

        public bool ERR_MPH
        {
            get { return _ERR_MPH; }
            set { if (value != _ERR_MPH) { _ERR_MPH = value; RaisePropertyChanged(() => ERR_MPH); } }
        }


        /// <summary>
        /// Like err_elc, this text is held verbatim and is not tied to any of the bool error flags;
        /// setting a flag does not rewrite this string, or the reverse.
        /// </summary>
        public string err_elb
        {
            get { return _err_elb; }
            set { if (value != _err_elb) { _err_elb = value; RaisePropertyChanged(() => err_elb); } }
        }


        public bool ERR_CMPH
        {
            get { return _ERR_CMPH; }
            set { if (value != _ERR_CMPH) { _ERR_CMPH = value; RaisePropertyChanged(() => ERR_CMPH); } }
        }

        public bool ERR_CALP
        {
            get { return _ERR_CALP; }
            set { if (value != _ERR_CALP) { _ERR_CALP = value; RaisePropertyChanged(() => ERR_CALP); } }
        }

        public bool ERR_CFG
        {
            get { return _ERR_CFG; }
            set { if (value != _ERR_CFG) { _ERR_CFG = value; RaisePropertyChanged(() => ERR_CFG); } }
        }

        public bool ERR_CELL
        {
            get { return _ERR_CELL; }
            set { if (value != _ERR_CELL) { _ERR_CELL = value; RaisePropertyChanged(() => ERR_CELL); } }
        }



        public bool ERR_CALX
        {
            get { return _ERR_CALX; }
            set { if (value != _ERR_CALX) { _ERR_CALX = value; RaisePropertyChanged(() => ERR_CALX); } }
        }

        public bool ERR_FILT
        {
            get { return _ERR_FILT; }
            set { if (value != _ERR_FILT) { _ERR_FILT = value; RaisePropertyChanged(() => ERR_FILT); } }
        }

        public bool ERR_MORP
        {
            get { return _ERR_MORP; }
            set { if (value != _ERR_MORP) { _ERR_MORP = value; RaisePropertyChanged(() => ERR_MORP); } }
        }


        /// <summary>
        /// Setting this flag leaves every error and warning flag as it was. Values from before a
        /// link change stay shown until their own properties are assigned again.
        /// </summary>
        public bool NO_LINK
        {
            get { return _NO_LINK; }
            set { if (value != _NO_LINK) { _NO_LINK = value; RaisePropertyChanged(() => NO_LINK); } }
        }

        public string mode_orp
        {
            get { return _mode_orp; }
            set { if (value != _mode_orp) { _mode_orp = value; RaisePropertyChanged(() => mode_orp); } }
        }
        /// <summary>
        /// Whether two modes count as equal, and so whether a notification fires, follows the !=
        /// operator of ModesORP.
        /// </summary>
        public ModesORP MF_ORP
        {
            get { return _MF_ORP; }
            set { if (value != _MF_ORP) { _MF_ORP = value; RaisePropertyChanged(() => MF_ORP); } }
        }
        /// <summary>
        /// Not derived from MF_ORP. Assigning one leaves the other unchanged, so whoever sets the
        /// mode must also set the index if something binds to both.
        /// </summary>
        public int MF_ORP_index
        {
            get { return _MF_ORP_index; }
            set { if (value != _MF_ORP_index) { _MF_ORP_index = value; RaisePropertyChanged(() => MF_ORP_index); } }
        }

        public string etat_mox
        {
            get { return _etat_mox; }
            set { if (value != _etat_mox) { _etat_mox = value; RaisePropertyChanged(() => etat_mox); } }
        }

        public bool EC_PPE_OX
        {
            get { return _EC_PPE_OX; }
            set { if (value != _EC_PPE_OX) { _EC_PPE_OX = value; RaisePropertyChanged(() => EC_PPE_OX); } }
        }

        public string err_mox
        {
            get { return _err_mox; }
            set { if (value != _err_mox) { _err_mox = value; RaisePropertyChanged(() => err_mox); } }
        }


        public bool ERR_CMORP
        {
            get { return _ERR_CMORP; }
            set { if (value != _ERR_CMORP) { _ERR_CMORP = value; RaisePropertyChanged(() => ERR_CMORP); } }
        }



        /// <summary>
        /// One of several bool flags whose setter differs only in the field and name it uses.
        /// Adding a flag means copying the same field, compare and notify pattern.
        /// </summary>
        public bool EC_BVOX
        {
            get { return _EC_BVOX; }
            set { if (value != _EC_BVOX) { _EC_BVOX = value; RaisePropertyChanged(() => EC_BVOX); } }
        }

        public bool EC_BVPH
        {
            get { return _EC_BVPH; }
            set { if (value != _EC_BVPH) { _EC_BVPH = value; RaisePropertyChanged(() => EC_BVPH); } }
        }

        public bool EH_VMAXX
        {
            get { return _EH_VMAXX; }
            set { if (value != _EH_VMAXX) { _EH_VMAXX = value; RaisePropertyChanged(() => EH_VMAXX); } }
        }

        public string mode_ph
        {
            get { return _mode_ph; }
            set { if (value != _mode_ph) { _mode_ph = value; RaisePropertyChanged(() => mode_ph); } }
        }
        /// <summary>
        /// Uses != on a double. NaN never equals itself, so assigning NaN while the field already
        /// holds NaN raises a notification on every write. Any two ordinary numbers, for example
        /// 7.2 then 7.2, notify only once.
        /// </summary>
        public double ph_c
        {
            get { return _ph_c; }
            set { if (value != _ph_c) { _ph_c = value; RaisePropertyChanged(() => ph_c); } }
        }

        /// <summary>
        /// Kept apart from ph_c. Setting the number does not reformat this text, and setting this
        /// text does not parse it into ph_c.
        /// </summary>
        public string ph_c2
        {
            get { return _ph_c2; }
            set { if (value != _ph_c2) { _ph_c2 = value; RaisePropertyChanged(() => ph_c2); } }
        }

        public string etat_mph
        {
            get { return _etat_mph; }
            set { if (value != _etat_mph) { _etat_mph = value; RaisePropertyChanged(() => etat_mph); } }
        }

        /// <summary>
        /// Plain flag wrapper. Its value comes only from whatever assigns it, with no default
        /// applied beyond the backing field's own initial value.
        /// </summary>
        public bool EH_PPE_PH
        {
            get { return _EH_PPE_PH; }
            set { if (value != _EH_PPE_PH) { _EH_PPE_PH = value; RaisePropertyChanged(() => EH_PPE_PH); } }
        }

        public string err_mph
        {
            get { return _err_mph; }
            set { if (value != _err_mph) { _err_mph = value; RaisePropertyChanged(() => err_mph); } }
        }



        public bool EH_VMAXP
        {
            get { return _EH_VMAXP; }
            set { if (value != _EH_VMAXP) { _EH_VMAXP = value; RaisePropertyChanged(() => EH_VMAXP); } }
        }

        /// <summary>
        /// Uses Equals instead of !=. This differs only for NaN: Equals treats NaN as equal to NaN,
        /// so writing NaN twice notifies once. 0.0 and -0.0 still count as equal under both checks.
        /// </summary>
        public double x_power
        {
            get { return _x_power; }
            set { if (!value.Equals(_x_power)) { _x_power = value; RaisePropertyChanged(() => x_power); } }
        }

        /// <summary>
        /// Same Equals test as x_power. A reading that repeats exactly, such as 12.5 then 12.5,
        /// stays silent, while 12.5 then 12.50001 notifies.
        /// </summary>
        public double n_prod
        {
            get { return _n_prod; }
            set { if (!value.Equals(_n_prod)) { _n_prod = value; RaisePropertyChanged(() => n_prod); } }
        }

        /// <summary>
        /// No range or rounding is applied. Negative values and infinities are stored and announced
        /// as given.
        /// </summary>
        public double el_sel
        {
            get { return _el_sel; }
            set { if (!value.Equals(_el_sel)) { _el_sel = value; RaisePropertyChanged(() => el_sel); } }
        }

        /// <summary>
        /// Equality is exact, so tiny float noise from repeated calculations still raises a
        /// notification each time the bits change.
        /// </summary>
        public double phox_r
        {
            get { return _phox_r; }
            set { if (!value.Equals(_phox_r)) { _phox_r = value; RaisePropertyChanged(() => phox_r); } }
        }

        /// <summary>
        /// Last of the double readings; same Equals-guarded setter, independent of phox_r even
        /// though both are assigned separately.
        /// </summary>
        public double phox_ema
        {
            get { return _phox_ema; }
            set { if (!value.Equals(_phox_ema)) { _phox_ema = value; RaisePropertyChanged(() => phox_ema); } }
        }


    }
}
