/*
 * Exposes the electrolysis, pH and ORP state of the connected device as bindable properties on the
 * characteristic detail view model. Each property wraps one backing field: the getter returns it
 * unchanged, and the setter stores a new value and calls RaisePropertyChanged only when that value
 * differs from the stored one. No property reads or writes any other property. Related values,
 * such as a flag and its display text or a mode and its index, therefore change together only if
 * the caller assigns each one. Bool, double, string, Polar and ModesORP values use different
 * equality checks, described at the first property of each kind.
 */
using Acr.UserDialogs;
using Library_BLE_Xamarin.Enums;
using Library_BLE_Xamarin.ViewModels;
using Library_BLE_Xamarin.Model;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Platform;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using Library_BLE_Xamarin.Library;
using Xamarin.Forms;
using XLabs.Ioc;
using Plugin.BLE.Abstractions.Extensions;
using Plugin.BLE.Abstractions;
using Library_BLE_Xamarin.ViewModels.CrossControl;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.Service;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// W_MFF = vitesse du debit
        /// </summary>
        public bool W_MFF
        {
            // The getter returns the backing field as stored, with no conversion, so a binding
            // reads exactly what the last setter call wrote.
            get { return _W_MFF; }
            set
            {
                // For bools the guard is plain value equality. Assigning true to a field that is
                // already true leaves it untouched and sends no notification, so repeated polling
                // with unchanged data causes no UI refresh.
                if (value != _W_MFF)
                {
                    _W_MFF = value;
                    // The lambda form of RaisePropertyChanged takes the property name from the
                    // expression. Renaming the property renames the notification with it, and no
                    // string literal can drift out of step with the property.
                    RaisePropertyChanged(() => W_MFF);
                }
            }
        }
        /// <summary>
        /// EC_POLAR = polarisation du module generateur de chlore
        /// </summary>
        public Library_BLE_Xamarin.Controllers.Polar EC_POLAR
        {
            get { return _EC_POLAR; }
            set
            {
                // The check uses the != operator of the Polar type. A reassignment that this
                // operator treats as equal is ignored, and no notification is sent.
                if (value != _EC_POLAR)
                {
                    _EC_POLAR = value;
                    // Setting EC_POLAR does not touch EC_POLAR_label or EC_PCF. A caller that
                    // changes the polarity must also assign the label if the displayed sign is to
                    // follow.
                    RaisePropertyChanged(() => EC_POLAR);
                }
            }
        }
        /// <summary>
        /// EC_CALOX = Process de calibration ou mode ORP est active 
        /// </summary>
        public bool EC_CALOX
        {
            get { return _EC_CALOX; }
            set
            {
                if (value != _EC_CALOX)
                {
                    // The field is written before the notification is raised. Any handler that
                    // reads EC_CALOX from inside the PropertyChanged callback therefore sees the
                    // new value, not the old one.
                    _EC_CALOX = value;
                    RaisePropertyChanged(() => EC_CALOX);
                }
            }
        }
        /// <summary>
        /// EC_MFPR = Flow switch du pump
        /// </summary>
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
        /// EC_POLAR_label = Polarisation actuel (+ ou -)
        /// </summary>
        public string EC_POLAR_label
        {
            get { return _EC_POLAR_label; }
            set
            {
                // String != compares contents, ordinally and case-sensitively. Replacing "+" with
                // an equal string raises nothing, but replacing null with "" or "+" with " +"
                // raises a notification because the contents differ.
                if (value != _EC_POLAR_label)
                {
                    _EC_POLAR_label = value;
                    RaisePropertyChanged(() => EC_POLAR_label);
                }
            }
        }
        /// <summary>
        /// EC_PWAIT = Switch pour process WAIT de la feviale
        /// </summary>
        public bool EC_PWAIT
        {
            get { return _EC_PWAIT; }
            set
            {
                // No validation happens here. Any bool is accepted, and the flag is independent of
                // EC_PRODUC: both can be true at the same time.
                if (value != _EC_PWAIT)
                {
                    _EC_PWAIT = value;
                    RaisePropertyChanged(() => EC_PWAIT);
                }
            }
        }
        /// <summary>
        /// EC_PRODUC = Switch pour process de traitement
        /// </summary>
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
        /// IsActive = Electrolyseur actif / inactif
        /// </summary>
        public string IsActiveElectrolyse
        {
            get { return _IsActiveElectrolyse; }
            set
            {
                // IsActiveElectrolyse is text, not a bool. Whatever string the caller assigns,
                // including null, is what the bound view shows, and it is not derived from
                // EC_PRODUC or any other flag here.
                if (value != _IsActiveElectrolyse)
                {
                    _IsActiveElectrolyse = value;
                    RaisePropertyChanged(() => IsActiveElectrolyse);
                }
            }
        }
        /// <summary>
        /// etat2_elb = Description du process en cours pour l'electrolyse
        /// </summary>
        public string etat2_elb
        {
            get { return _etat2_elb; }
            set
            {
                // etat2_elb holds a description string set from outside. Two different texts with
                // the same meaning, for example differing only in case, still count as a change
                // and trigger a refresh.
                if (value != _etat2_elb)
                {
                    _etat2_elb = value;
                    RaisePropertyChanged(() => etat2_elb);
                }
            }
        }
        /// <summary>
        /// EC_PCF = Switch Pcf, polarisation actuel du module generateur de chlore (oui/non)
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
        /// <summary>
        /// EC_ILOW = electrolyse : Protection du malet des valeurs d'humidites de consigne basses (oui/non)
        /// </summary>
        public bool EC_ILOW
        {
            get { return _EC_ILOW; }
            set
            {
                // EC_ILOW and EC_IHIGH are separate flags with no mutual exclusion. Both can be
                // true, and setting one never clears the other.
                if (value != _EC_ILOW)
                {
                    _EC_ILOW = value;
                    RaisePropertyChanged(() => EC_ILOW);
                }
            }
        }
        /// <summary>
        /// EC_IHIGH = electrolyse : Protection du malet des valeurs d'humidites de consigne haute (oui/non)
        /// </summary>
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
        /// <summary>
        /// W_IPHI = Warning polarisation actuelle trop haute (vitesse)
        /// </summary>
        public bool W_IPHI
        {
            get { return _W_IPHI; }
            set
            {
                // W_IPHI and W_IPLO, like the other W_ warning flags, are stored independently.
                // Clearing a warning requires the caller to assign false explicitly.
                if (value != _W_IPHI)
                {
                    _W_IPHI = value;
                    RaisePropertyChanged(() => W_IPHI);
                }
            }
        }
        /// <summary>
        /// W_IPLO = Warning polarisation actuelle trop basse (vitesse)
        /// </summary>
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
        /// <summary>
        /// W_TMAX = Warning de juste température du milieu
        /// </summary>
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
        public double prod_24h
        {
            get { return _prod_24h; }
            set
            {
                // Doubles are compared with Equals, not !=. NaN.Equals(NaN) is true, so assigning
                // NaN twice notifies only once, whereas != would report a change on every NaN
                // assignment. 0.0 and -0.0 compare equal, so switching between them raises
                // nothing. This check reads the property getter, which returns the same backing
                // field.
                if (!value.Equals(prod_24h))
                {
                    _prod_24h = value;
                    RaisePropertyChanged(() => prod_24h);
                }
            }
        }
        /// <summary>
        /// cnt_p_min = Minutes
        /// </summary>
        public double cnt_p_min
        {
            get { return _cnt_p_min; }
            set
            {
                // The comparison is exact, with no tolerance. Going from 12.0 to 12.000001 counts
                // as a change and raises a notification, so jitter in incoming values causes a
                // refresh on every update.
                if (!value.Equals(_cnt_p_min))
                {
                    _cnt_p_min = value;
                    RaisePropertyChanged(() => cnt_p_min);
                }
            }
        }
        /// <summary>
        /// elec_actual_time = Electrolyseuse : Temps réel depuis le 1/1/1970                   
        /// </summary>
        public string elec_actual_time
        {
            get { return _elec_actual_time; }
            set
            {
                // elec_actual_time is kept as a string, so no date parsing or formatting happens
                // here. The text assigned by the caller is what bindings receive, and a different
                // formatting of the same instant counts as a change.
                if (value != _elec_actual_time)
                {
                    _elec_actual_time = value;
                    RaisePropertyChanged(() => elec_actual_time);
                }
            }
        }
        /// <summary>
        /// prod_clc = Production Calculée Electrolyseur (g/h)
        /// </summary>
        public double prod_clc
        {
            get { return _prod_clc; }
            set
            {
                // prod_clc uses the same exact double comparison as cnt_p_min. prod_24h is not
                // computed from it, and the caller assigns each value separately.
                if (!value.Equals(_prod_clc))
                {
                    _prod_clc = value;
                    RaisePropertyChanged(() => prod_clc);
                }
            }
        }
        /// <summary>
        /// etat_elc = Etat de l'electrolyseur (en cours , alarme , IDLE)
        /// </summary>
        public string etat_elc
        {
            get { return _etat_elc; }
            set
            {
                // etat_elc and err_elc are separate strings. Changing the state text does not
                // clear or rewrite the status description.
                if (value != _etat_elc)
                {
                    _etat_elc = value;
                    RaisePropertyChanged(() => etat_elc);
                }
            }
        }
        /// <summary>
        /// EC_PHON = Pompe PH off ou on 
        /// </summary>
        public bool EC_PHON
        {
            get { return _EC_PHON; }
            set
            {
                // EC_PHON and EC_PHOK are unrelated at this level. The pump can be marked on while
                // the operational flag stays false, and the reverse is also possible.
                if (value != _EC_PHON)
                {
                    _EC_PHON = value;
                    RaisePropertyChanged(() => EC_PHON);
                }
            }
        }
        /// <summary>
        /// EC_PHOK = Pompe Ph On ou OFF operationel 
        /// </summary>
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
        /// <summary>
        /// EC_UDT = Unité de traitement dosage du Ph opérationnel
        /// </summary>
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
        /// <summary>
        /// EC_DPH = Dosage PH en cours 
        /// </summary>
        public bool EC_DPH
        {
            get { return _EC_DPH; }
            set
            {
                // EC_DPH is independent of EC_UDT and ERR_DPH. Marking dosage in progress neither
                // requires the treatment unit flag nor clears the dosage error.
                if (value != _EC_DPH)
                {
                    _EC_DPH = value;
                    RaisePropertyChanged(() => EC_DPH);
                }
            }
        }                        
        /// <summary>
        /// IsActivePh = Pompe Ph actif / inactif;
        /// </summary>
        public string IsActivePh
        {
            get { return _IsActivePh; }
            set
            {
                // IsActivePh is display text and is not recomputed from EC_PHON or EC_PHOK. The
                // caller keeps them consistent.
                if (value != _IsActivePh)
                {
                    _IsActivePh = value;
                    RaisePropertyChanged(() => IsActivePh);
                }
            }
        }
        /// <summary>
        /// IsActiveORP = Mode ORP activé / Désactivé;
        /// </summary>
        public string IsActiveORP
        {
            get { return _IsActiveORP; }
            set
            {
                // IsActiveORP, mode_orp, MF_ORP and MF_ORP_index are four separate values.
                // Updating any one of them leaves the others unchanged.
                if (value != _IsActiveORP)
                {
                    _IsActiveORP = value;
                    RaisePropertyChanged(() => IsActiveORP);
                }
            }
        }
        /// <summary>
        /// err_elc  = Description status electrolyse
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
        /// W_PHLO = Attribut pour la mesure du ph = debut de ph alarm ( ph trop bas )
        /// </summary>
        public bool W_PHLO
        {
            get { return _W_PHLO; }
            set
            {
                // W_PHLO and W_PHHI are stored as separate flags. Nothing prevents both from being
                // true after two assignments.
                if (value != _W_PHLO)
                {
                    _W_PHLO = value;
                    RaisePropertyChanged(() => W_PHLO);
                }
            }
        }
        /// <summary>
        /// W_PHHI = Attribut pour la mesure du ph = debut de ph alarm ( ph trop haut )
        /// </summary>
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
        /// <summary>
        /// W_PHBV = Attribut pour le ballon vide
        /// </summary>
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
        /// <summary>
        /// W_PHVM = Attribut Ferme vanne electrolyse services
        /// </summary>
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
        /// ERR_DPH = Erreur : dosage du ph
        /// </summary>
        public bool ERR_DPH
        {
            get { return _ERR_DPH; }
            set
            {
                // The ERR_ flags only store and notify. None of them updates err_elb or err_elc,
                // so an aggregate error text stays as the caller last set it.
                if (value != _ERR_DPH)
                {
                    _ERR_DPH = value;
                    RaisePropertyChanged(() => ERR_DPH);
                }
            }
        }
        /// <summary>
        /// ERR_PHOX = Erreur : Calibrage ph ou Orp
        /// </summary>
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
        /// <summary>
        /// ERR_MPH = Erreur mesure ph
        /// </summary>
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
        /// err_elb = Erreur electrolyse 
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
        /// <summary>
        /// ERR_CMPH follows the same store-and-notify pattern as ERR_MPH but uses its own field.
        /// Setting one leaves the other unchanged.
        /// </summary>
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
        /// <summary>
        /// ERR_CELL, ERR_CALX, ERR_FILT and ERR_MORP each notify only their own name. A view that
        /// shows a combined error state must bind to each flag, or the caller must raise the
        /// combined value itself.
        /// </summary>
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
        public bool ERR_FILT
        {
            get { return _ERR_FILT; }
            set
            {
                if (value != _ERR_FILT)
                {
                    _ERR_FILT = value;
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
        /// <summary>
        /// NO_LINK = Pas de connection entre le panel mesure et le panel administration
        /// </summary>
        public bool NO_LINK
        {
            get { return _NO_LINK; }
            set
            {
                // Setting NO_LINK to true does not reset any other property. Values received
                // before the link was lost stay readable and bound until they are reassigned.
                if (value != _NO_LINK)
                {
                    _NO_LINK = value;
                    RaisePropertyChanged(() => NO_LINK);
                }
            }
        }
        /// <summary>
        /// mode_orp = attribut mode  Orp de la machine
        /// </summary>
        public string mode_orp
        {
            get { return _mode_orp; }
            set
            {
                // mode_orp is a free string. Nothing here checks it against MF_ORP, so the two can
                // disagree if only one is assigned.
                if (value != _mode_orp)
                {
                    _mode_orp = value;
                    RaisePropertyChanged(() => mode_orp);
                }
            }
        }


        public Library_BLE_Xamarin.Controllers.ModesORP MF_ORP
        {
            get { return _MF_ORP; }
            set
            {
                // MF_ORP uses the != operator of the ModesORP type. Assigning it does not update
                // MF_ORP_index, so a picker bound to the index keeps its old selection unless the
                // index is also set.
                if (value != _MF_ORP)
                {
                    _MF_ORP = value;
                    RaisePropertyChanged(() => MF_ORP);
                }
            }
        }
        /// <summary>
        /// MF_ORP_index = index de mode_orp
        /// </summary>
        public int MF_ORP_index
        {
            get { return _MF_ORP_index; }
            set
            {
                // MF_ORP_index accepts any int, including negative values or values past the last
                // mode. No range check happens here, and the bound control receives the number
                // unchanged.
                if (value != _MF_ORP_index)
                {
                    _MF_ORP_index = value;
                    RaisePropertyChanged(() => MF_ORP_index);
                }
            }
        }
        public string etat_mox
        {
            get { return _etat_mox; }
            set 
            {
                // etat_mox uses the same ordinal string comparison as the other text properties. A
                // null to empty-string change raises a notification, but assigning an identical
                // string does not.
                if (value != _etat_mox)
                {
                    _etat_mox = value;
                    RaisePropertyChanged(() => etat_mox);                
                }               
            }
        }
    }
}
