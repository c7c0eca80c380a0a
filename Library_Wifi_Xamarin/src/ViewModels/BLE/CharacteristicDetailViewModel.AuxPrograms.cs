/*
 * Exposes bindable properties on CharacteristicDetailViewModel, each a getter over its backing
 * field and a setter that stores a new value and calls RaisePropertyChanged only when that value
 * differs from the current one. String, int, bool and ModesXlc setters compare with the !=
 * operator, while double setters compare with Equals against their own getter. Several groups pair
 * a string with an int "fullhours" and a double "halfhours" companion, and a block of bool flags
 * sits between the elb_conf1 and elb_conf2 strings. No property here reads or writes another, so
 * setting one never changes its companions.
 */
using System;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Extensions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Library_Wifi_Xamarin.Controllers;
using Newtonsoft.Json.Linq;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// String setting in the prj_off group, with int and double companions that are separate
        /// properties and are not derived from this text.
        /// </summary>
        public string prj_off
        {
            // The getter has no side effects, so bindings can read it at any time without
            // triggering notifications.
            get => _prj_off;
            set
            {
                // String != is an ordinal, case-sensitive value comparison: "On" and "on" count as
                // different, and so do null and "", so changing between null and empty still
                // notifies.
                if (value != _prj_off)
                {
                    _prj_off = value;
                    // The lambda names this property for RaisePropertyChanged. A rename through
                    // refactoring tools keeps it in step, which a string literal would not.
                    RaisePropertyChanged(() => prj_off);
                }
            }
        }

        /// <summary>
        /// Int companion of prj_off. Assigning the value it already holds, for example 3 when it is
        /// 3, stores nothing and raises no notification.
        /// </summary>
        public int prj_off_fullhours
        {
            get => _prj_off_fullhours;
            set
            {
                if (value != _prj_off_fullhours)
                {
                    _prj_off_fullhours = value;
                    RaisePropertyChanged(() => prj_off_fullhours);
                }
            }
        }

        /// <summary>
        /// Double companion of prj_off. Whatever range or step the name suggests, nothing in the
        /// setter rounds or checks the value.
        /// </summary>
        public double prj_off_halfhours
        {
            get => _prj_off_halfhours;
            set
            {
                // Compares against the getter rather than the field. The two read the same field,
                // so the effect matches the other setters, but it uses double.Equals rather than
                // ==.
                if (!value.Equals(prj_off_halfhours))
                {
                    _prj_off_halfhours = value;
                    // double.Equals treats NaN as equal to NaN, so assigning NaN twice notifies
                    // only once. It also treats 0.0 and -0.0 as equal, so changing 0.0 to -0.0
                    // neither stores the new value nor notifies.
                    RaisePropertyChanged(() => prj_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Standalone string with no int or double companion in this part.
        /// </summary>
        public string prj_auto_on
        {
            get => _prj_auto_on;
            set
            {
                if (value != _prj_auto_on)
                {
                    _prj_auto_on = value;
                    RaisePropertyChanged(() => prj_auto_on);
                }
            }
        }

        public string prj_auto_off
        {
            get => _prj_auto_off;
            set
            {
                if (value != _prj_auto_off)
                {
                    _prj_auto_off = value;
                    RaisePropertyChanged(() => prj_auto_off);
                }
            }
        }

        /// <summary>
        /// Start of the ax1_on group, which follows the same string, int and double pattern as
        /// prj_off.
        /// </summary>
        public string ax1_on
        {
            get => _ax1_on;
            set
            {
                if (value != _ax1_on)
                {
                    _ax1_on = value;
                    RaisePropertyChanged(() => ax1_on);
                }
            }
        }

        /// <summary>
        /// Int companion of ax1_on. It changes only through its own setter, never when ax1_on is
        /// assigned.
        /// </summary>
        public int ax1_on_fullhours
        {
            get => _ax1_on_fullhours;
            set
            {
                if (value != _ax1_on_fullhours)
                {
                    _ax1_on_fullhours = value;
                    RaisePropertyChanged(() => ax1_on_fullhours);
                }
            }
        }

        /// <summary>
        /// Double companion of ax1_on, using the same Equals-based comparison, with its NaN and
        /// signed-zero behaviour.
        /// </summary>
        public double ax1_on_halfhours
        {
            get => _ax1_on_halfhours;
            set
            {
                if (!value.Equals(ax1_on_halfhours))
                {
                    _ax1_on_halfhours = value;
                    RaisePropertyChanged(() => ax1_on_halfhours);
                }
            }
        }

        /// <summary>
        /// The ax1_off group mirrors ax1_on, with its own three backing fields.
        /// </summary>
        public string ax1_off
        {
            get => _ax1_off;
            set
            {
                if (value != _ax1_off)
                {
                    _ax1_off = value;
                    RaisePropertyChanged(() => ax1_off);
                }
            }
        }

        public int ax1_off_fullhours
        {
            get => _ax1_off_fullhours;
            set
            {
                if (value != _ax1_off_fullhours)
                {
                    _ax1_off_fullhours = value;
                    RaisePropertyChanged(() => ax1_off_fullhours);
                }
            }
        }

        /// <summary>
        /// Double companion of ax1_off. Setting 1.5 when the value is already 1.5 is a no-op.
        /// </summary>
        public double ax1_off_halfhours
        {
            get => _ax1_off_halfhours;
            set
            {
                if (!value.Equals(ax1_off_halfhours))
                {
                    _ax1_off_halfhours = value;
                    RaisePropertyChanged(() => ax1_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Named aux1_ rather than ax1_ like its neighbours. The name is used as it stands, and a
        /// view binding must use this exact spelling.
        /// </summary>
        public string aux1_auto_off
        {
            get => _aux1_auto_off;
            set
            {
                if (value != _aux1_auto_off)
                {
                    _aux1_auto_off = value;
                    RaisePropertyChanged(() => aux1_auto_off);
                }
            }
        }

        /// <summary>
        /// The ax2_on and ax2_off groups repeat the ax1 pattern, with their own fields.
        /// </summary>
        public string ax2_on
        {
            get => _ax2_on;
            set
            {
                if (value != _ax2_on)
                {
                    _ax2_on = value;
                    RaisePropertyChanged(() => ax2_on);
                }
            }
        }

        public int ax2_on_fullhours
        {
            get => _ax2_on_fullhours;
            set
            {
                if (value != _ax2_on_fullhours)
                {
                    _ax2_on_fullhours = value;
                    RaisePropertyChanged(() => ax2_on_fullhours);
                }
            }
        }

        /// <summary>
        /// Double companion of ax2_on. Only an unequal value under double.Equals is stored and
        /// announced.
        /// </summary>
        public double ax2_on_halfhours
        {
            get => _ax2_on_halfhours;
            set
            {
                if (!value.Equals(ax2_on_halfhours))
                {
                    _ax2_on_halfhours = value;
                    RaisePropertyChanged(() => ax2_on_halfhours);
                }
            }
        }

        public string ax2_off
        {
            get => _ax2_off;
            set
            {
                if (value != _ax2_off)
                {
                    _ax2_off = value;
                    RaisePropertyChanged(() => ax2_off);
                }
            }
        }

        public int ax2_off_fullhours
        {
            get => _ax2_off_fullhours;
            set
            {
                if (value != _ax2_off_fullhours)
                {
                    _ax2_off_fullhours = value;
                    RaisePropertyChanged(() => ax2_off_fullhours);
                }
            }
        }

        /// <summary>
        /// Double companion of ax2_off, and the last of the grouped halfhours values.
        /// </summary>
        public double ax2_off_halfhours
        {
            get => _ax2_off_halfhours;
            set
            {
                if (!value.Equals(ax2_off_halfhours))
                {
                    _ax2_off_halfhours = value;
                    RaisePropertyChanged(() => ax2_off_halfhours);
                }
            }
        }

        /// <summary>
        /// String with a single double companion, prj_auto_halfhours, and no int companion.
        /// </summary>
        public string prj_auto
        {
            get => _prj_auto;
            set
            {
                if (value != _prj_auto)
                {
                    _prj_auto = value;
                    RaisePropertyChanged(() => prj_auto);
                }
            }
        }

        /// <summary>
        /// Double companion of prj_auto, with the same Equals rules as the other halfhours
        /// properties.
        /// </summary>
        public double prj_auto_halfhours
        {
            get => _prj_auto_halfhours;
            set
            {
                if (!value.Equals(prj_auto_halfhours))
                {
                    _prj_auto_halfhours = value;
                    RaisePropertyChanged(() => prj_auto_halfhours);
                }
            }
        }

        /// <summary>
        /// Despite the word index, this is a double, so fractional values such as 2.5 are stored
        /// unchanged. No rounding or range check happens here.
        /// </summary>
        public double default_time_index
        {
            get => _default_time_index;
            set
            {
                if (!value.Equals(default_time_index))
                {
                    _default_time_index = value;
                    RaisePropertyChanged(() => default_time_index);
                }
            }
        }

        /// <summary>
        /// String whose double companion, aux1_clc_halfhours, follows it.
        /// </summary>
        public string aux1_clc
        {
            get => _aux1_clc;
            set
            {
                if (value != _aux1_clc)
                {
                    _aux1_clc = value;
                    RaisePropertyChanged(() => aux1_clc);
                }
            }
        }

        public double aux1_clc_halfhours
        {
            get => _aux1_clc_halfhours;
            set
            {
                if (!value.Equals(aux1_clc_halfhours))
                {
                    _aux1_clc_halfhours = value;
                    RaisePropertyChanged(() => aux1_clc_halfhours);
                }
            }
        }

        /// <summary>
        /// String setting that precedes the first block of bool flags. Nothing here splits it into
        /// those flags or rebuilds it from them.
        /// </summary>
        public string elb_conf1
        {
            get => _elb_conf1;
            set
            {
                if (value != _elb_conf1)
                {
                    _elb_conf1 = value;
                    RaisePropertyChanged(() => elb_conf1);
                }
            }
        }

        /// <summary>
        /// An int, unlike the M2B_CELL flag, which is a bool. Both are separate properties with
        /// separate fields.
        /// </summary>
        public int ELB_CELL
        {
            get => _ELB_CELL;
            set
            {
                if (value != _ELB_CELL)
                {
                    _ELB_CELL = value;
                    RaisePropertyChanged(() => ELB_CELL);
                }
            }
        }

        /// <summary>
        /// Typed as ModesXlc, so the change check relies on that type's != operator.
        /// </summary>
        public ModesXlc ELB_XLC
        {
            get => _ELB_XLC;
            set
            {
                // If ModesXlc is an enum, != compares underlying values. For a class without an
                // overloaded operator, != would compare references instead.
                if (value != _ELB_XLC)
                {
                    _ELB_XLC = value;
                    RaisePropertyChanged(() => ELB_XLC);
                }
            }
        }

        /// <summary>
        /// Bool flag. A notification fires only when the value flips between true and false.
        /// </summary>
        public bool AUX1_3
        {
            get => _AUX1_3;
            set
            {
                if (value != _AUX1_3)
                {
                    _AUX1_3 = value;
                    RaisePropertyChanged(() => AUX1_3);
                }
            }
        }

        public bool AUX1_4
        {
            get => _AUX1_4;
            set
            {
                if (value != _AUX1_4)
                {
                    _AUX1_4 = value;
                    RaisePropertyChanged(() => AUX1_4);
                }
            }
        }

        /// <summary>
        /// A separate bool from AUX1_4. Setting one does not affect the other.
        /// </summary>
        public bool AUX1_4_REG
        {
            get => _AUX1_4_REG;
            set
            {
                if (value != _AUX1_4_REG)
                {
                    _AUX1_4_REG = value;
                    RaisePropertyChanged(() => AUX1_4_REG);
                }
            }
        }

        /// <summary>
        /// An ELB_ flag distinct from M2B_XOEM further down. Each has its own field and
        /// notification.
        /// </summary>
        public bool ELB_XOEM
        {
            get => _ELB_XOEM;
            set
            {
                if (value != _ELB_XOEM)
                {
                    _ELB_XOEM = value;
                    RaisePropertyChanged(() => ELB_XOEM);
                }
            }
        }

        /// <summary>
        /// Start of the M2B_ bool flags, each an independent property with the same flip-only
        /// notification.
        /// </summary>
        public bool M2B_VFM0
        {
            get => _M2B_VFM0;
            set
            {
                if (value != _M2B_VFM0)
                {
                    _M2B_VFM0 = value;
                    RaisePropertyChanged(() => M2B_VFM0);
                }
            }
        }

        public bool M2B_VFM1
        {
            get => _M2B_VFM1;
            set
            {
                if (value != _M2B_VFM1)
                {
                    _M2B_VFM1 = value;
                    RaisePropertyChanged(() => M2B_VFM1);
                }
            }
        }

        public bool M2B_CELL
        {
            get => _M2B_CELL;
            set
            {
                if (value != _M2B_CELL)
                {
                    _M2B_CELL = value;
                    RaisePropertyChanged(() => M2B_CELL);
                }
            }
        }

        public bool M2B_CELH
        {
            get => _M2B_CELH;
            set
            {
                if (value != _M2B_CELH)
                {
                    _M2B_CELH = value;
                    RaisePropertyChanged(() => M2B_CELH);
                }
            }
        }

        public bool M2B_LSC
        {
            get => _M2B_LSC;
            set
            {
                if (value != _M2B_LSC)
                {
                    _M2B_LSC = value;
                    RaisePropertyChanged(() => M2B_LSC);
                }
            }
        }

        /// <summary>
        /// M2B_XLC0 and M2B_XLC1 are two plain bools. They are not tied to the ModesXlc value in
        /// ELB_XLC by any code here.
        /// </summary>
        public bool M2B_XLC0
        {
            get => _M2B_XLC0;
            set
            {
                if (value != _M2B_XLC0)
                {
                    _M2B_XLC0 = value;
                    RaisePropertyChanged(() => M2B_XLC0);
                }
            }
        }

        public bool M2B_XLC1
        {
            get => _M2B_XLC1;
            set
            {
                if (value != _M2B_XLC1)
                {
                    _M2B_XLC1 = value;
                    RaisePropertyChanged(() => M2B_XLC1);
                }
            }
        }

        public bool M2B_XOEM
        {
            get => _M2B_XOEM;
            set
            {
                if (value != _M2B_XOEM)
                {
                    _M2B_XOEM = value;
                    RaisePropertyChanged(() => M2B_XOEM);
                }
            }
        }

        public bool M2B_ELYS
        {
            get => _M2B_ELYS;
            set
            {
                if (value != _M2B_ELYS)
                {
                    _M2B_ELYS = value;
                    RaisePropertyChanged(() => M2B_ELYS);
                }
            }
        }

        public bool M2B_RPH
        {
            get => _M2B_RPH;
            set
            {
                if (value != _M2B_RPH)
                {
                    _M2B_RPH = value;
                    RaisePropertyChanged(() => M2B_RPH);
                }
            }
        }

        public bool M2B_ORP
        {
            get => _M2B_ORP;
            set
            {
                if (value != _M2B_ORP)
                {
                    _M2B_ORP = value;
                    RaisePropertyChanged(() => M2B_ORP);
                }
            }
        }

        public bool M2B_ASX1
        {
            get => _M2B_ASX1;
            set
            {
                if (value != _M2B_ASX1)
                {
                    _M2B_ASX1 = value;
                    RaisePropertyChanged(() => M2B_ASX1);
                }
            }
        }

        public bool M2B_ASX2
        {
            get => _M2B_ASX2;
            set
            {
                if (value != _M2B_ASX2)
                {
                    _M2B_ASX2 = value;
                    RaisePropertyChanged(() => M2B_ASX2);
                }
            }
        }

        /// <summary>
        /// Last M2B_ flag in this part, separate from M2B_XOEM.
        /// </summary>
        public bool M2B_OEM
        {
            get => _M2B_OEM;
            set
            {
                if (value != _M2B_OEM)
                {
                    _M2B_OEM = value;
                    RaisePropertyChanged(() => M2B_OEM);
                }
            }
        }

        /// <summary>
        /// Second configuration string, following the same change check as elb_conf1.
        /// </summary>
        public string elb_conf2
        {
            get => _elb_conf2;
            set
            {
                if (value != _elb_conf2)
                {
                    _elb_conf2 = value;
                    RaisePropertyChanged(() => elb_conf2);
                }
            }
        }

        /// <summary>
        /// Bool flag after elb_conf2, independent of the similarly named M2B_ELYS.
        /// </summary>
        public bool ELB_ELYS
        {
            get => _ELB_ELYS;
            set
            {
                // As with every setter here, an unchanged value returns without touching the field
                // or raising a notification.
                if (value != _ELB_ELYS)
                {
                    _ELB_ELYS = value;
                    RaisePropertyChanged(() => ELB_ELYS);
                }
            }
        }
    }
}
