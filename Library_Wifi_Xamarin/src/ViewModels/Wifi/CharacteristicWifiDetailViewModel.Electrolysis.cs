/*
 * Holds part of the bindable state of the CharacteristicWifiDetailViewModel partial class: status
 * strings, boolean EC_, W_ and ERR_ flags, a Polar value and double production figures, grouped
 * under an elb region and a short elc region. Every property follows one pattern: the getter
 * returns its backing field, and the setter stores the new value and calls RaisePropertyChanged
 * only when it differs from the stored one. Values written through the setters reach bound views,
 * while writing a backing field directly skips the notification. The properties do no parsing,
 * validation or updates of each other, so the order in which they are assigned does not matter.
 */
using System;
using Acr.UserDialogs;
using Plugin.BLE.Abstractions.Contracts;

using Library_Wifi_Xamarin.ViewModels;


using Xamarin.Forms;
using MvvmCross.Platform.Core;
using Library_Wifi_Xamarin.Controllers;
using Rg.Plugins.Popup.Pages;
using System.Net.Http;
using Newtonsoft.Json;
using Library_Wifi_Xamarin.Components;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        #region elb
        /// <summary>
        /// The change check uses string inequality, which is ordinal and case-sensitive, so a
        /// switch from "ON" to "on" raises a notification, and a switch from null to an empty
        /// string also counts as a change.
        /// </summary>
        public string etat_elb
        {
            get { return _etat_elb; }
            set
            {
                if (value != _etat_elb)
                {
                    _etat_elb = value;
                    // The lambda form lets RaisePropertyChanged take the property name from the
                    // expression, so renaming the property keeps the notified name in step; naming
                    // a different property here would refresh the wrong binding.
                    RaisePropertyChanged(() => etat_elb);
                }
            }
        }

        /// <summary>
        /// For a bool the guard means repeated writes of the same flag, such as writing true on
        /// every refresh, raise the event once, on the first switch from false to true.
        /// </summary>
        public bool EC_FLOW
        {
            get { return _EC_FLOW; }
            set
            {
                if (value != _EC_FLOW)
                {
                    _EC_FLOW = value;
                    RaisePropertyChanged(() => EC_FLOW);
                }
            }
        }
        public bool EC_ELYS
        {
            get { return _EC_ELYS; }
            set
            {
                if (value != _EC_ELYS)
                {
                    _EC_ELYS = value;
                    RaisePropertyChanged(() => EC_ELYS);
                }
            }
        }
        public bool EC_PROD
        {
            get { return _EC_PROD; }
            set
            {
                if (value != _EC_PROD)
                {
                    _EC_PROD = value;
                    RaisePropertyChanged(() => EC_PROD);
                }
            }
        }
        public string etat1_elb
        {
            get { return _etat1_elb; }
            set
            {
                if (value != _etat1_elb)
                {
                    _etat1_elb = value;
                    RaisePropertyChanged(() => etat1_elb);
                }
            }
        }

        public bool EC_GEL
        {
            get { return _EC_GEL; }
            set
            {
                if (value != _EC_GEL)
                {
                    _EC_GEL = value;
                    RaisePropertyChanged(() => EC_GEL);
                }
            }
        }
        /// <summary>
        /// W_ flags are stored and notified exactly like the EC_ flags; the prefix changes nothing
        /// in how this code behaves.
        /// </summary>
        public bool W_MFF
        {
            get { return _W_MFF; }
            set
            {
                if (value != _W_MFF)
                {
                    _W_MFF = value;
                    RaisePropertyChanged(() => W_MFF);
                }
            }
        }
        /// <summary>
        /// The check uses whatever != means for Polar: value comparison for an enum, or reference
        /// identity for a class without an overloaded operator, in which case a new instance with
        /// equal content still notifies.
        /// </summary>
        public Polar EC_POLAR
        {
            get { return _EC_POLAR; }
            set
            {
                if (value != _EC_POLAR)
                {
                    _EC_POLAR = value;
                    RaisePropertyChanged(() => EC_POLAR);
                }
            }
        }
        public bool EC_CALOX
        {
            get { return _EC_CALOX; }
            set
            {
                if (value != _EC_CALOX)
                {
                    _EC_CALOX = value;
                    RaisePropertyChanged(() => EC_CALOX);
                }
            }
        }
        public bool EC_MFPR
        {
            get { return _EC_MFPR; }
            set
            {
                if (value != _EC_MFPR)
                {
                    _EC_MFPR = value;
                    RaisePropertyChanged(() => EC_MFPR);
                }
            }
        }
        /// <summary>
        /// Kept as a string separate from EC_POLAR; setting one never updates the other, so code
        /// that changes EC_POLAR must also set this label if the two are to agree on screen.
        /// </summary>
        public string EC_POLAR_label
        {
            get { return _EC_POLAR_label; }
            set
            {
                if (value != _EC_POLAR_label)
                {
                    _EC_POLAR_label = value;
                    RaisePropertyChanged(() => EC_POLAR_label);
                }
            }
        }
        public bool EC_PWAIT
        {
            get { return _EC_PWAIT; }
            set
            {
                if (value != _EC_PWAIT)
                {
                    _EC_PWAIT = value;
                    RaisePropertyChanged(() => EC_PWAIT);
                }
            }
        }
        public bool EC_PRODUC
        {
            get { return _EC_PRODUC; }
            set
            {
                if (value != _EC_PRODUC)
                {
                    _EC_PRODUC = value;
                    RaisePropertyChanged(() => EC_PRODUC);
                }
            }
        }
        /// <summary>
        /// Typed as a string rather than a bool, so bindings receive its text as it is; any value,
        /// including null, is stored without checks.
        /// </summary>
        public string IsActiveElectrolyse
        {
            get { return _IsActiveElectrolyse; }
            set
            {
                if (value != _IsActiveElectrolyse)
                {
                    _IsActiveElectrolyse = value;
                    RaisePropertyChanged(() => IsActiveElectrolyse);
                }
            }
        }
        public string etat2_elb
        {
            get { return _etat2_elb; }
            set
            {
                if (value != _etat2_elb)
                {
                    _etat2_elb = value;
                    RaisePropertyChanged(() => etat2_elb);
                }
            }
        }
        /// <summary>
        /// A bool backing field starts as false, so until a setter runs with true, bindings read
        /// false and no event has been raised for this flag.
        /// </summary>
        public bool EC_PCF
        {
            get { return _EC_PCF; }
            set
            {
                if (value != _EC_PCF)
                {
                    _EC_PCF = value;
                    RaisePropertyChanged(() => EC_PCF);
                }
            }
        }
        public bool EC_ILOW
        {
            get { return _EC_ILOW; }
            set
            {
                if (value != _EC_ILOW)
                {
                    _EC_ILOW = value;
                    RaisePropertyChanged(() => EC_ILOW);
                }
            }
        }
        public bool EC_IHIGH
        {
            get { return _EC_IHIGH; }
            set
            {
                if (value != _EC_IHIGH)
                {
                    _EC_IHIGH = value;
                    RaisePropertyChanged(() => EC_IHIGH);
                }
            }
        }
        public bool W_IPHI
        {
            get { return _W_IPHI; }
            set
            {
                if (value != _W_IPHI)
                {
                    _W_IPHI = value;
                    RaisePropertyChanged(() => W_IPHI);
                }
            }
        }
        public bool W_IPLO
        {
            get { return _W_IPLO; }
            set
            {
                if (value != _W_IPLO)
                {
                    _W_IPLO = value;
                    RaisePropertyChanged(() => W_IPLO);
                }
            }
        }
        public bool W_TMAX
        {
            get { return _W_TMAX; }
            set
            {
                if (value != _W_TMAX)
                {
                    _W_TMAX = value;
                    RaisePropertyChanged(() => W_TMAX);
                }
            }
        }
        /// <summary>
        /// Unlike the other double properties, the guard compares against the prod_24h getter
        /// instead of the field; since the getter only returns _prod_24h the result is the same,
        /// but adding logic to the getter would change this check.
        /// </summary>
        public double prod_24h
        {
            get { return _prod_24h; }
            set
            {
                if (!value.Equals(prod_24h))
                {
                    _prod_24h = value;
                    RaisePropertyChanged(() => prod_24h);
                }
            }
        }
        /// <summary>
        /// double.Equals is used instead of !=: NaN.Equals(NaN) is true, so writing NaN twice
        /// raises one notification, whereas != would treat every NaN write as a change. 0.0 and
        /// -0.0 also compare equal, so switching between them stays silent.
        /// </summary>
        public double cnt_p_min
        {
            get { return _cnt_p_min; }
            set
            {
                if (!value.Equals(_cnt_p_min))
                {
                    _cnt_p_min = value;
                    RaisePropertyChanged(() => cnt_p_min);
                }
            }
        }
        /// <summary>
        /// Time is held as text and nothing here parses it, so the format is whatever the writer
        /// supplies, and "09:05" followed by "9:05" counts as a change.
        /// </summary>
        public string elec_actual_time
        {
            get { return _elec_actual_time; }
            set
            {
                if (value != _elec_actual_time)
                {
                    _elec_actual_time = value;
                    RaisePropertyChanged(() => elec_actual_time);
                }
            }
        }
        /// <summary>
        /// Same Equals-based guard as cnt_p_min, so a value that differs only in the last bit still
        /// notifies: 0.1 + 0.2 gives 0.30000000000000004, which is not equal to 0.3.
        /// </summary>
        public double prod_clc
        {
            get { return _prod_clc; }
            set
            {
                if (!value.Equals(_prod_clc))
                {
                    _prod_clc = value;
                    RaisePropertyChanged(() => prod_clc);
                }
            }
        }
        #endregion

        #region elc
        /// <summary>
        /// This is the only property inside the elc region; the flags that follow sit outside any
        /// region but use the same change-guarded pattern.
        /// </summary>
        public string etat_elc
        {
            get { return _etat_elc; }
            set
            {
                if (value != _etat_elc)
                {
                    _etat_elc = value;
                    RaisePropertyChanged(() => etat_elc);
                }
            }
        }
        #endregion

        /// <summary>
        /// Flags from here on are independent fields: setting EC_PHON changes none of the others,
        /// including EC_PHOK, so any relationship between them must be kept by the code that writes
        /// them.
        /// </summary>
        public bool EC_PHON
        {
            get { return _EC_PHON; }
            set
            {
                if (value != _EC_PHON)
                {
                    _EC_PHON = value;
                    RaisePropertyChanged(() => EC_PHON);
                }
            }
        }

        public bool EC_PHOK
        {
            get { return _EC_PHOK; }
            set
            {
                if (value != _EC_PHOK)
                {
                    _EC_PHOK = value;
                    RaisePropertyChanged(() => EC_PHOK);
                }
            }
        }

        public bool EC_UDT
        {
            get { return _EC_UDT; }
            set
            {
                if (value != _EC_UDT)
                {
                    _EC_UDT = value;
                    RaisePropertyChanged(() => EC_UDT);
                }
            }
        }
        public bool EC_DPH
        {
            get { return _EC_DPH; }
            set
            {
                if (value != _EC_DPH)
                {
                    _EC_DPH = value;
                    RaisePropertyChanged(() => EC_DPH);
                }
            }
        }
        /// <summary>
        /// IsActivePh and IsActiveORP are separate strings, and setting one never touches the other
        /// or any flag.
        /// </summary>
        public string IsActivePh
        {
            get { return _IsActivePh; }
            set
            {
                if (value != _IsActivePh)
                {
                    _IsActivePh = value;
                    RaisePropertyChanged(() => IsActivePh);
                }
            }
        }
        public string IsActiveORP
        {
            get { return _IsActiveORP; }
            set
            {
                if (value != _IsActiveORP)
                {
                    _IsActiveORP = value;
                    RaisePropertyChanged(() => IsActiveORP);
                }
            }
        }
        /// <summary>
        /// err_elc and err_elb hold error text separately from the boolean ERR_ flags; nothing here
        /// derives one from the other, so a flag can be true while the text is null or empty.
        /// </summary>
        public string err_elc
        {
            get { return _err_elc; }
            set
            {
                if (value != _err_elc)
                {
                    _err_elc = value;
                    RaisePropertyChanged(() => err_elc);
                }
            }
        }
        /// <summary>
        /// Setting W_PHLO does not clear W_PHHI or the reverse; if both are written as true, both
        /// stay true and both notify.
        /// </summary>
        public bool W_PHLO
        {
            get { return _W_PHLO; }
            set
            {
                if (value != _W_PHLO)
                {
                    _W_PHLO = value;
                    RaisePropertyChanged(() => W_PHLO);
                }
            }
        }

        public bool W_PHHI
        {
            get { return _W_PHHI; }
            set
            {
                if (value != _W_PHHI)
                {
                    _W_PHHI = value;
                    RaisePropertyChanged(() => W_PHHI);
                }
            }
        }
        public bool W_PHBV
        {
            get { return _W_PHBV; }
            set
            {
                if (value != _W_PHBV)
                {
                    _W_PHBV = value;
                    RaisePropertyChanged(() => W_PHBV);
                }
            }
        }
        public bool W_PHVM
        {
            get { return _W_PHVM; }
            set
            {
                if (value != _W_PHVM)
                {
                    _W_PHVM = value;
                    RaisePropertyChanged(() => W_PHVM);
                }
            }
        }
        /// <summary>
        /// ERR_DPH and the earlier EC_DPH are two separate fields, and each notifies only under its
        /// own name.
        /// </summary>
        public bool ERR_DPH
        {
            get { return _ERR_DPH; }
            set
            {
                if (value != _ERR_DPH)
                {
                    _ERR_DPH = value;
                    RaisePropertyChanged(() => ERR_DPH);
                }
            }
        }
        public bool ERR_PHOX
        {
            get { return _ERR_PHOX; }
            set
            {
                if (value != _ERR_PHOX)
                {
                    _ERR_PHOX = value;
                    RaisePropertyChanged(() => ERR_PHOX);
                }
            }
        }
        public bool ERR_MPH
        {
            get { return _ERR_MPH; }
            set
            {
                if (value != _ERR_MPH)
                {
                    _ERR_MPH = value;
                    RaisePropertyChanged(() => ERR_MPH);
                }
            }
        }
        /// <summary>
        /// Declared among the elc flags although named for the elb group; its position has no
        /// effect, since bindings reach members of a partial class by name.
        /// </summary>
        public string err_elb
        {
            get { return _err_elb; }
            set
            {
                if (value != _err_elb)
                {
                    _err_elb = value;
                    RaisePropertyChanged(() => err_elb);
                }
            }
        }
        public bool ERR_CMPH
        {
            get { return _ERR_CMPH; }
            set
            {
                if (value != _ERR_CMPH)
                {
                    _ERR_CMPH = value;
                    RaisePropertyChanged(() => ERR_CMPH);
                }
            }
        }
        public bool ERR_CALP
        {
            get { return _ERR_CALP; }
            set
            {
                if (value != _ERR_CALP)
                {
                    _ERR_CALP = value;
                    RaisePropertyChanged(() => ERR_CALP);
                }
            }
        }
        public bool ERR_CFG
        {
            get { return _ERR_CFG; }
            set
            {
                if (value != _ERR_CFG)
                {
                    _ERR_CFG = value;
                    RaisePropertyChanged(() => ERR_CFG);
                }
            }
        }
        public bool ERR_CELL
        {
            get { return _ERR_CELL; }
            set
            {
                if (value != _ERR_CELL)
                {
                    _ERR_CELL = value;
                    RaisePropertyChanged(() => ERR_CELL);
                }
            }
        }
        /// <summary>
        /// The field is assigned before RaisePropertyChanged, so a handler that reads ERR_CALX
        /// during the notification already sees the new value.
        /// </summary>
        public bool ERR_CALX
        {
            get { return _ERR_CALX; }
            set
            {
                if (value != _ERR_CALX)
                {
                    _ERR_CALX = value;
                    RaisePropertyChanged(() => ERR_CALX);
                }
            }
        }
    }
}
