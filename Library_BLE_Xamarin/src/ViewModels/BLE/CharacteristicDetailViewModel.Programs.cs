/*
 * Holds the bindable state for a set of program settings on a Bluetooth characteristic detail
 * screen: one mode choice with its index, two standalone strings, and six groups whose names start
 * p1, p2, p3, prj, ax1 and ax2. Most of these groups store each value three ways: a string, an int
 * "fullhours" and a double "halfhours", plus some auto strings and visibility flags. Every setter
 * stores the new value and raises a change notification only when the value differs from what is
 * stored. Nothing in this code ties one property to another, so whoever writes one form of a value
 * must also write the others.
 */
using System;
using Plugin.BLE.Abstractions.Contracts;
using Library_BLE_Xamarin.Models.BLE;
using XLabs;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Library_BLE_Xamarin.Controllers;
using System.Timers;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds a ModesFct selection; whether a write counts as a change depends on what != means
        /// for ModesFct, so an equal-but-distinct instance may or may not raise a notification.
        /// </summary>
        public ModesFct MF_AUX2

        {
            get
            {
                return _mf_aux2;
            }
            set
            {
                if (value != _mf_aux2)
                {
                    _mf_aux2 = value;
                    // The field is assigned before the notification so a handler that reads
                    // MF_AUX2 during the event sees the new value rather than the old one.
                    RaisePropertyChanged(() => this.MF_AUX2);
                }
            }
        }

        /// <summary>
        /// An int kept apart from MF_AUX2; setting either one leaves the other as it was, so a
        /// caller that changes the mode must set both to keep them matching.
        /// </summary>
        public int MF_AUX2_index

        {
            get
            {
                return _mf_aux2_index;
            }
            set
            {
                if (value != _mf_aux2_index)
                {
                    _mf_aux2_index = value;
                    RaisePropertyChanged(() => this.MF_AUX2_index);
                }
            }
        }

        #region Property

        /// <summary>
        /// String != compares contents, ordinal and case-sensitive, so "ABC" replacing "abc" raises
        /// a notification while writing the same text again does not.
        /// </summary>
        public string vit_prgf
        {
            get
            {
                return _vit_prgf;
            }
            set
            {
                if (value != _vit_prgf)
                {
                    _vit_prgf = value;
                    RaisePropertyChanged(() => this.vit_prgf);
                }
            }
        }

        /// <summary>
        /// null and "" count as different here, so clearing a null value to "" or the reverse still
        /// stores it and notifies listeners.
        /// </summary>
        public string el_choc
        {
            get
            {
                return _el_choc;
            }
            set
            {
                if (value != _el_choc)
                {
                    _el_choc = value;
                    RaisePropertyChanged(() => this.el_choc);
                }
            }
        }

        /// <summary>
        /// String form of the p1 on value; it is stored as given, with no parsing or check against
        /// p1_on_fullhours or p1_on_halfhours.
        /// </summary>
        public string p1_on
        {
            get
            {
                return _p1_on;
            }
            set
            {
                if (value != _p1_on)
                {
                    _p1_on = value;
                    RaisePropertyChanged(() => this.p1_on);
                }
            }
        }

        /// <summary>
        /// No range check is made: a value such as -1 or 25 is stored and announced like any other,
        /// so limits must be enforced by the caller or the view.
        /// </summary>
        public int p1_on_fullhours
        {
            get
            {
                // Getter and setter both use _p1_on_fullfhours; a rename must change both, or
                // reads and writes would go to different fields.
                return _p1_on_fullfhours;
            }
            set
            {
                if (value != _p1_on_fullfhours)
                {
                    _p1_on_fullfhours = value;
                    RaisePropertyChanged(() => this.p1_on_fullhours);
                }
            }
        }
        /// <summary>
        /// Double comparison uses Equals: NaN.Equals(NaN) is true, so writing NaN twice notifies
        /// once, and 0.0.Equals(-0.0) is true, so switching between them is silent.
        /// </summary>
        public double p1_on_halfhours
        {
            get
            {
                return _p1_on_halfhours;
            }
            set
            {
                // The check reads the current value through the getter, which returns
                // _p1_on_halfhours, so it gives the same result as comparing with the field
                // directly.
                if (!value.Equals(p1_on_halfhours))
                {
                    _p1_on_halfhours = value;
                    // The lambda names the property itself rather than a string, so a typo becomes
                    // a compile error and a rename refactoring keeps the notification pointing
                    // here.
                    RaisePropertyChanged(() => this.p1_on_halfhours);
                }
            }
        }

        /// <summary>
        /// A separate string with no link to p1_on or p1_off; changing it does not touch either of
        /// them.
        /// </summary>
        public string p1_auto_off
        {
            get
            {
                return _p1_auto_off;
            }
            set
            {
                if (value != _p1_auto_off)
                {
                    _p1_auto_off = value;
                    RaisePropertyChanged(() => this.p1_auto_off);
                }
            }
        }

        /// <summary>
        /// String side of the p1 off value; as with p1_on, its int and double partners below are
        /// not updated from it.
        /// </summary>
        public string p1_off
        {
            get
            {
                return _p1_off;
            }
            set
            {
                if (value != _p1_off)
                {
                    _p1_off = value;
                    RaisePropertyChanged(() => this.p1_off);
                }
            }
        }

        /// <summary>
        /// Worked case: with the stored value 7, writing 7 does nothing, and writing 8 stores 8 and
        /// raises one notification for p1_off_fullhours.
        /// </summary>
        public int p1_off_fullhours
        {
            get
            {
                return _p1_off_fullfhours;
            }
            set
            {
                if (value != _p1_off_fullfhours)
                {
                    _p1_off_fullfhours = value;
                    RaisePropertyChanged(() => this.p1_off_fullhours);
                }
            }
        }

        public double p1_off_halfhours
        {
            get
            {
                return _p1_off_halfhours;
            }
            set
            {
                if (!value.Equals(p1_off_halfhours))
                {
                    _p1_off_halfhours = value;
                    RaisePropertyChanged(() => this.p1_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Start of the p2 group; it follows the same string, int and double layout as p1 but has
        /// no auto string.
        /// </summary>
        public string p2_on
        {
            get
            {
                return _p2_on;
            }
            set
            {
                if (value != _p2_on)
                {
                    _p2_on = value;
                    RaisePropertyChanged(() => this.p2_on);
                }
            }
        }

        public int p2_on_fullhours
        {
            get
            {
                return _p2_on_fullfhours;
            }
            set
            {
                if (value != _p2_on_fullfhours)
                {
                    _p2_on_fullfhours = value;
                    RaisePropertyChanged(() => this.p2_on_fullhours);
                }
            }
        }

        public double p2_on_halfhours
        {
            get
            {
                return _p2_on_halfhours;
            }
            set
            {
                // Example: if 0.5 is stored, writing 0.5 again makes Equals true and nothing
                // happens; writing 1.0 stores it and notifies once.
                if (!value.Equals(p2_on_halfhours))
                {
                    _p2_on_halfhours = value;
                    RaisePropertyChanged(() => this.p2_on_halfhours);
                }
            }
        }

        public string p2_off
        {
            get
            {
                return _p2_off;
            }
            set
            {
                if (value != _p2_off)
                {
                    _p2_off = value;
                    RaisePropertyChanged(() => this.p2_off);
                }
            }
        }

        public int p2_off_fullhours
        {
            get
            {
                return _p2_off_fullfhours;
            }
            set
            {
                if (value != _p2_off_fullfhours)
                {
                    _p2_off_fullfhours = value;
                    RaisePropertyChanged(() => this.p2_off_fullhours);
                }
            }
        }

        public double p2_off_halfhours
        {
            get
            {
                return _p2_off_halfhours;
            }
            set
            {
                if (!value.Equals(p2_off_halfhours))
                {
                    _p2_off_halfhours = value;
                    RaisePropertyChanged(() => this.p2_off_halfhours);
                }
            }
        }

        /// <summary>
        /// A flag that notifies only when it flips; setting true while already true raises nothing,
        /// so a view bound to it is not refreshed by repeated writes.
        /// </summary>
        public bool p2_off_isvisible
        {
            get
            {
                return _p2_off_isvisible;
            }
            set
            {
                if (value != _p2_off_isvisible)
                {
                    _p2_off_isvisible = value;
                    RaisePropertyChanged(() => this.p2_off_isvisible);
                }
            }
        }

        /// <summary>
        /// Independent of p3_off_isvisible; hiding one does not hide the other, so both must be set
        /// when the whole p3 group should change.
        /// </summary>
        public bool p3_isvisible
        {
            get
            {
                return _p3_isvisible;
            }
            set
            {
                if (value != _p3_isvisible)
                {
                    _p3_isvisible = value;
                    RaisePropertyChanged(() => this.p3_isvisible);
                }
            }
        }

        public bool p3_off_isvisible
        {
            get
            {
                return _p3_off_isvisible;
            }
            set
            {
                if (value != _p3_off_isvisible)
                {
                    _p3_off_isvisible = value;
                    RaisePropertyChanged(() => this.p3_off_isvisible);
                }
            }
        }

        /// <summary>
        /// Start of the p3 group, with the same string, int and double layout as p2.
        /// </summary>
        public string p3_on
        {
            get
            {
                return _p3_on;
            }
            set
            {
                if (value != _p3_on)
                {
                    _p3_on = value;
                    RaisePropertyChanged(() => this.p3_on);
                }
            }
        }

        public int p3_on_fullhours
        {
            get
            {
                return _p3_on_fullfhours;
            }
            set
            {
                if (value != _p3_on_fullfhours)
                {
                    _p3_on_fullfhours = value;
                    RaisePropertyChanged(() => this.p3_on_fullhours);
                }
            }
        }

        public double p3_on_halfhours
        {
            get
            {
                return _p3_on_halfhours;
            }
            set
            {
                if (!value.Equals(p3_on_halfhours))
                {
                    _p3_on_halfhours = value;
                    RaisePropertyChanged(() => this.p3_on_halfhours);
                }
            }
        }

        public string p3_off
        {
            get
            {
                return _p3_off;
            }
            set
            {
                if (value != _p3_off)
                {
                    _p3_off = value;
                    RaisePropertyChanged(() => this.p3_off);
                }
            }
        }

        /// <summary>
        /// Uses _p3_off_fullfhours as its backing field; the int compare is exact, so any different
        /// whole number counts as a change.
        /// </summary>
        public int p3_off_fullhours
        {
            get
            {
                return _p3_off_fullfhours;
            }
            set
            {
                if (value != _p3_off_fullfhours)
                {
                    _p3_off_fullfhours = value;
                    RaisePropertyChanged(() => this.p3_off_fullhours);
                }
            }
        }
        public double p3_off_halfhours
        {
            get
            {
                return _p3_off_halfhours;
            }
            set
            {
                // Compared through the getter like the other double setters, so the NaN and
                // signed-zero rules given for p1_on_halfhours hold here as well.
                if (!value.Equals(p3_off_halfhours))
                {
                    _p3_off_halfhours = value;
                    RaisePropertyChanged(() => this.p3_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Start of the prj group; unlike the p groups it also carries both prj_auto_on and
        /// prj_auto_off strings.
        /// </summary>
        public string prj_on
        {
            get
            {
                return _prj_on;
            }
            set
            {
                if (value != _prj_on)
                {
                    _prj_on = value;
                    RaisePropertyChanged(() => this.prj_on);
                }
            }
        }

        public int prj_on_fullhours
        {
            get
            {
                return _prj_on_fullhours;
            }
            set
            {
                // Int values are stored as given, so 0, negative numbers and int.MaxValue are all
                // accepted without change.
                if (value != _prj_on_fullhours)
                {
                    _prj_on_fullhours = value;
                    RaisePropertyChanged(() => this.prj_on_fullhours);
                }
            }
        }
        public double prj_on_halfhours
        {
            get
            {
                return _prj_on_halfhours;
            }
            set
            {
                if (!value.Equals(prj_on_halfhours))
                {
                    _prj_on_halfhours = value;
                    RaisePropertyChanged(() => this.prj_on_halfhours);
                }
            }
        }

        public string prj_off
        {
            get
            {
                return _prj_off;
            }
            set
            {
                if (value != _prj_off)
                {
                    _prj_off = value;
                    RaisePropertyChanged(() => this.prj_off);
                }
            }
        }

        public int prj_off_fullhours
        {
            get
            {
                return _prj_off_fullhours;
            }
            set
            {
                if (value != _prj_off_fullhours)
                {
                    _prj_off_fullhours = value;
                    RaisePropertyChanged(() => this.prj_off_fullhours);
                }
            }
        }
        public double prj_off_halfhours
        {
            get
            {
                return _prj_off_halfhours;
            }
            set
            {
                if (!value.Equals(prj_off_halfhours))
                {
                    _prj_off_halfhours = value;
                    RaisePropertyChanged(() => this.prj_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Stored without any check against prj_on; the two strings can hold different text at the
        /// same time.
        /// </summary>
        public string prj_auto_on
        {
            get
            {
                return _prj_auto_on;
            }
            set
            {
                if (value != _prj_auto_on)
                {
                    _prj_auto_on = value;
                    RaisePropertyChanged(() => this.prj_auto_on);
                }
            }
        }
        /// <summary>
        /// The partner of prj_auto_on; each notifies only for itself, so a view showing both is
        /// refreshed separately for each write.
        /// </summary>
        public string prj_auto_off
        {
            get
            {
                return _prj_auto_off;
            }
            set
            {
                if (value != _prj_auto_off)
                {
                    _prj_auto_off = value;
                    RaisePropertyChanged(() => this.prj_auto_off);
                }
            }
        }

        /// <summary>
        /// Start of the ax1 group, with the same on and off layout as prj but with one auto string
        /// instead of two.
        /// </summary>
        public string ax1_on
        {
            get
            {
                return _ax1_on;
            }
            set
            {
                if (value != _ax1_on)
                {
                    _ax1_on = value;
                    RaisePropertyChanged(() => this.ax1_on);
                }
            }
        }

        public int ax1_on_fullhours
        {
            get
            {
                return _ax1_on_fullhours;
            }
            set
            {
                if (value != _ax1_on_fullhours)
                {
                    _ax1_on_fullhours = value;
                    RaisePropertyChanged(() => this.ax1_on_fullhours);
                }
            }
        }
        public double ax1_on_halfhours
        {
            get
            {
                return _ax1_on_halfhours;
            }
            set
            {
                if (!value.Equals(ax1_on_halfhours))
                {
                    _ax1_on_halfhours = value;
                    RaisePropertyChanged(() => this.ax1_on_halfhours);
                }
            }
        }

        public string ax1_off
        {
            get
            {
                return _ax1_off;
            }
            set
            {
                if (value != _ax1_off)
                {
                    _ax1_off = value;
                    RaisePropertyChanged(() => this.ax1_off);
                }
            }
        }

        public int ax1_off_fullhours
        {
            get
            {
                return _ax1_off_fullhours;
            }
            set
            {
                if (value != _ax1_off_fullhours)
                {
                    _ax1_off_fullhours = value;
                    RaisePropertyChanged(() => this.ax1_off_fullhours);
                }
            }
        }
        public double ax1_off_halfhours
        {
            get
            {
                return _ax1_off_halfhours;
            }
            set
            {
                if (!value.Equals(ax1_off_halfhours))
                {
                    _ax1_off_halfhours = value;
                    RaisePropertyChanged(() => this.ax1_off_halfhours);
                }
            }
        }

        /// <summary>
        /// Listed with the ax1 properties but named aux1_auto_off; bindings must use this exact
        /// name, which the lambda in the setter also refers to.
        /// </summary>
        public string aux1_auto_off
        {
            get
            {
                return _aux1_auto_off;
            }
            set
            {
                if (value != _aux1_auto_off)
                {
                    _aux1_auto_off = value;
                    RaisePropertyChanged(() => this.aux1_auto_off);
                }
            }
        }

        /// <summary>
        /// Start of the ax2 group; its string and numeric forms are stored independently, like
        /// those of the groups above.
        /// </summary>
        public string ax2_on
        {
            get
            {
                return _ax2_on;
            }
            set
            {
                if (value != _ax2_on)
                {
                    _ax2_on = value;
                    RaisePropertyChanged(() => this.ax2_on);
                }
            }
        }

        public int ax2_on_fullhours
        {
            get
            {
                return _ax2_on_fullhours;
            }
            set
            {
                if (value != _ax2_on_fullhours)
                {
                    _ax2_on_fullhours = value;
                    RaisePropertyChanged(() => this.ax2_on_fullhours);
                }
            }
        }
        public double ax2_on_halfhours
        {
            get
            {
                return _ax2_on_halfhours;
            }
            set
            {
                // The double check matches the other halfhours setters, so a value equal under
                // Equals is neither stored again nor announced.
                if (!value.Equals(ax2_on_halfhours))
                {
                    _ax2_on_halfhours = value;
                    RaisePropertyChanged(() => this.ax2_on_halfhours);
                }
            }
        }


        /// <summary>
        /// String side of the ax2 off value; writing the same text again neither stores nor
        /// notifies.
        /// </summary>
        public string ax2_off
        {
            get
            {
                return _ax2_off;
            }
            set
            {
                if (value != _ax2_off)
                {
                    _ax2_off = value;
                    RaisePropertyChanged(() => this.ax2_off);
                }
            }
        }

        public int ax2_off_fullhours
        {
            get
            {
                return _ax2_off_fullhours;
            }
            set
            {
                if (value != _ax2_off_fullhours)
                {
                    _ax2_off_fullhours = value;
                    // Raised after _ax2_off_fullhours is set, so a listener reading
                    // ax2_off_fullhours in its handler gets the number just written.
                    RaisePropertyChanged(() => this.ax2_off_fullhours);
                }
            }
        }
        #endregion

    
    }
}
