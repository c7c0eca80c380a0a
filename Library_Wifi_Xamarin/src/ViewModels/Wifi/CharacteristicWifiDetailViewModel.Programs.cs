/*
 * Holds bindable properties of CharacteristicWifiDetailViewModel that a view reads and writes
 * through MvvmCross data binding. Every property follows one shape: the getter returns a private
 * backing field, and the setter stores a new value and raises a change notification only when it
 * differs from the stored one. This means bound views refresh once per real change, not on every
 * repeated assignment. Most values come in sets per prefix (p1, p2, p3, prj, ax1, ax2), with a
 * String, an Int32 "fullhours" and a Double "halfhours" for on and off, plus some String auto
 * entries and Boolean visibility flags. No setter validates, converts or updates another property.
 */
using System;
using XLabs.Ioc;


using MvvmCross.Core.ViewModels;


namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        //AUX2_index
        public  Int32     MF_AUX2_index
        {
            // Returns the stored index as is; no range is enforced, so zero, negative numbers and
            // any other Int32 pass through unchanged.
            get
            {
                return _mf_aux2_index;
            }
            set
            {
                // Checking first means a binding that writes back the value it just read, such as
                // 3 after reading 3, raises no redundant notification.
                if( value != _mf_aux2_index )
                {
                    // The field is assigned before the event, so handlers that read MF_AUX2_index
                    // while being notified already see the new value.
                    _mf_aux2_index = value;
                    // With the lambda, MvvmCross takes the property name from the expression, so
                    // renaming the property keeps the notification name in step without a string
                    // literal.
                    RaisePropertyChanged(() => MF_AUX2_index );
                }
            }
        }
        /// <summary>
        /// String property with no null or empty check: null is stored and notified like any other
        /// value, and setting null again while the field holds null raises nothing.
        /// </summary>
        public  String vit_prgf
        {
            get
            {
                return _vit_prgf;
            }
            set
            {
                // For strings, != compares contents, not references, so a separate string with the
                // same characters as the stored one counts as unchanged and is not notified.
                if( value != _vit_prgf)
                {
                    _vit_prgf = value;
                    RaisePropertyChanged( () => vit_prgf );
                }
            }
        }

        /// <summary>
        /// Same change-only pattern as the other String properties; the text is neither trimmed nor
        /// checked, so "a" and "a " are different values and both notify.
        /// </summary>
        public  String el_choc
        {
            get
            {
                return _el_choc;
            }
            set
            {
                if( value != _el_choc )
                {
                    _el_choc = value;
                    RaisePropertyChanged(() => el_choc);
                }
            }
        }
        /// <summary>
        /// First of the p1 set, whose String, whole-hour and half-hour values are separate
        /// properties; setting one never updates the others.
        /// </summary>
        public   String p1_on
        {
            get
            {
                return _p1_on;
            }
            set
            {
                if( value != _p1_on )
                {
                    _p1_on = value;
                    RaisePropertyChanged(() => p1_on);
                }
            }
        }
        /// <summary>
        /// Reads and writes the backing field _p1_on_fullfhours, whose spelling differs from the
        /// property name; p2 and p3 use the same spelling, while prj, ax1 and ax2 use
        /// _..._fullhours.
        /// </summary>
        public Int32    p1_on_fullhours
        {
            get
            {
                return _p1_on_fullfhours;
            }
            set
            {
                // Int32 comparison is exact, so any differing number, for example 7 replacing 6,
                // is stored and notified once.
                if( value != _p1_on_fullfhours )
                {
                    _p1_on_fullfhours = value;
                    RaisePropertyChanged(() => p1_on_fullhours);
                }
            }
        }
        /// <summary>
        /// Double property; a fraction such as 1.5 is kept exactly as given, with no rounding to a
        /// half or any other step.
        /// </summary>
        public  Double p1_on_halfhours
        {
            get
            {
                return _p1_on_halfhours;
            }
            set
            {
                // Uses Double.Equals instead of != and reads the getter, which returns
                // _p1_on_halfhours. Unlike ==, Equals treats NaN as equal to NaN, so assigning NaN
                // twice notifies only once; 0.0 and -0.0 also compare equal, so switching between
                // them neither stores nor notifies.
                if( !value.Equals( p1_on_halfhours ) )
                {
                    _p1_on_halfhours = value;
                    RaisePropertyChanged(() => p1_on_halfhours);
                }
            }
        }
        /// <summary>
        /// Auto-off text for the p1 set, held as a plain String with the same change-only setter.
        /// </summary>
        public  String p1_auto_off
        {
            get
            {
                return _p1_auto_off;
            }
            set
            {
                if( value != _p1_auto_off )
                {
                    _p1_auto_off = value;
                    RaisePropertyChanged(() => p1_auto_off);
                }
            }
        }
        /// <summary>
        /// Off counterpart of p1_on, kept independent of it; nothing here makes the off value
        /// follow or precede the on value.
        /// </summary>
        public String p1_off
        {
            get
            {
                return _p1_off;
            }
            set
            {
                if( value != _p1_off )
                {
                    _p1_off = value;
                    RaisePropertyChanged(() => p1_off );
                }
            }
        }
        /// <summary>
        /// Backed by _p1_off_fullfhours, matching the spelling used for the on hours of this set.
        /// </summary>
        public Int32   p1_off_fullhours
        {
            get
            {
                return _p1_off_fullfhours;
            }
            set
            {
                if( value != _p1_off_fullfhours )
                {
                    _p1_off_fullfhours = value;
                    RaisePropertyChanged(() => p1_off_fullhours);
                }
            }
        }
        public  Double p1_off_halfhours
        {
            get
            {
                return _p1_off_halfhours;
            }
            set
            {
                // Same Equals comparison as p1_on_halfhours: NaN repeated or a sign change on zero
                // is treated as no change.
                if( !value.Equals( p1_off_halfhours ))
                {
                    _p1_off_halfhours = value;
                    RaisePropertyChanged(() => p1_off_halfhours);
                }
            }
        }
        /// <summary>
        /// Start of the p2 set, which mirrors p1 property for property.
        /// </summary>
        public   String p2_on
        {
            get
            {
                return _p2_on;
            }
            set
            {
                if( value != _p2_on )
                {
                    _p2_on = value;
                    RaisePropertyChanged(() => p2_on);
                }
            }
        }

        public  Int32 p2_on_fullhours
        {
            get
            {
                return _p2_on_fullfhours;
            }
            set
            {
                // Setting 0 when the field already holds 0 raises nothing, so a view that resets
                // its hours to zero on every load does not produce extra notifications.
                if( value != _p2_on_fullfhours )
                {
                    _p2_on_fullfhours = value;
                    RaisePropertyChanged(() => p2_on_fullhours);
                }
            }
        }

        public  Double p2_on_halfhours
        {
            get
            {
                return _p2_on_halfhours;
            }
            set
            {
                // Equals on Double compares the exact stored bits, so 2.5 and 2.5000001 count as
                // different and the second assignment is stored and notified.
                if( !value.Equals( p2_on_halfhours ))
                {
                    _p2_on_halfhours = value;
                    RaisePropertyChanged(() => p2_on_halfhours);
                }
            }
        }
        /// <summary>
        /// Off text for p2; its visibility is held apart in p2_off_isvisible, and setting this text
        /// does not change that flag.
        /// </summary>
        public         String p2_off
        {
            get
            {
                return _p2_off;
            }
            set
            {
                if( value != _p2_off )
                {
                    _p2_off = value;
                    RaisePropertyChanged(() => p2_off);
                }
            }
        }
        public  Int32   p2_off_fullhours
        {
            get
            {
                return _p2_off_fullfhours;
            }
            set
            {
                if( value != _p2_off_fullfhours )
                {
                    _p2_off_fullfhours = value;
                    RaisePropertyChanged(() => p2_off_fullhours);
                }
            }
        }
        /// <summary>
        /// Last value of the p2 set; like the other half-hour properties it accepts any Double,
        /// negative values included.
        /// </summary>
        public  Double p2_off_halfhours
        {
            get
            {
                return _p2_off_halfhours;
            }
            set
            {
                if( !value.Equals( p2_off_halfhours ))
                {
                    _p2_off_halfhours = value;
                    RaisePropertyChanged(() => p2_off_halfhours);
                }
            }
        }
        /// <summary>
        /// Boolean flag: setting true while it is already true leaves bound views untouched, while
        /// going from true to false raises exactly one notification.
        /// </summary>
        public         Boolean p2_off_isvisible
        {
            get
            {
                return _p2_off_isvisible;
            }
            set
            {
                if( value != _p2_off_isvisible)
                {
                    _p2_off_isvisible = value;
                    RaisePropertyChanged(() => p2_off_isvisible);
                }
            }
        }
        /// <summary>
        /// Visibility for the p3 set as a whole, kept separate from p3_off_isvisible; changing one
        /// flag never touches the other.
        /// </summary>
        public  Boolean  p3_isvisible
        {
            get
            {
                return _p3_isvisible;
            }
            set
            {
                if( value != _p3_isvisible)
                {
                    _p3_isvisible = value;
                    RaisePropertyChanged(() => p3_isvisible);
                }
            }
        }
        /// <summary>
        /// Off visibility for p3, set on its own, so the view can show p3 while hiding only its off
        /// entries.
        /// </summary>
        public Boolean  p3_off_isvisible
        {
            get
            {
                return _p3_off_isvisible;
            }
            set
            {
                if( value != _p3_off_isvisible)
                {
                    _p3_off_isvisible = value;
                    RaisePropertyChanged(() => p3_off_isvisible);
                }
            }
        }
        /// <summary>
        /// Start of the p3 set, with the same String, whole-hour and half-hour shape as p1 and p2.
        /// </summary>
        public         String p3_on
        {
            get
            {
                return _p3_on;
            }
            set
            {
                if( value != _p3_on )
                {
                    _p3_on = value;
                    RaisePropertyChanged(() => p3_on);
                }
            }
        }
        /// <summary>
        /// Backed by _p3_on_fullfhours, the same field spelling as the p1 and p2 hour properties.
        /// </summary>
        public Int32    p3_on_fullhours
        {
            get
            {
                return _p3_on_fullfhours;
            }
            set
            {
                if( value != _p3_on_fullfhours )
                {
                    _p3_on_fullfhours = value;
                    RaisePropertyChanged(() => p3_on_fullhours);
                }
            }
        }
        public Double p3_on_halfhours
        {
            get
            {
                return _p3_on_halfhours;
            }
            set
            {
                // Same NaN and signed-zero handling as the other half-hour setters, because Equals
                // is used instead of !=.
                if( !value.Equals( p3_on_halfhours) )
                {
                    _p3_on_halfhours = value;
                    RaisePropertyChanged(() => p3_on_halfhours);
                }
            }
        }
        public String p3_off
        {
            get
            {
                return _p3_off;
            }
            set
            {
                if( value != _p3_off )
                {
                    _p3_off = value;
                    RaisePropertyChanged(() => p3_off);
                }
            }
        }
        /// <summary>
        /// Whole-hour off value for p3; no check ties it to p3_on_fullhours, so an off hour lower
        /// than the on hour is stored as given.
        /// </summary>
        public Int32    p3_off_fullhours
        {
            get
            {
                return _p3_off_fullfhours;
            }
            set
            {
                if( value != _p3_off_fullfhours )
                {
                    _p3_off_fullfhours = value;
                    RaisePropertyChanged(() => p3_off_fullhours);
                }
            }
        }
        public Double p3_off_halfhours
        {
            get
            {
                return _p3_off_halfhours;
            }
            set
            {
                if( !value.Equals( p3_off_halfhours) )
                {
                    _p3_off_halfhours = value;
                    RaisePropertyChanged(() => p3_off_halfhours);
                }
            }
        }
        /// <summary>
        /// Start of the prj set, whose hour fields are spelled _prj_on_fullhours and
        /// _prj_off_fullhours, without the extra letter of the p sets.
        /// </summary>
        public String prj_on
        {
            get
            {
                return _prj_on;
            }
            set
            {
                if( value != _prj_on )
                {
                    _prj_on = value;
                    RaisePropertyChanged(() => prj_on);
                }
            }
        }
        public Int32 prj_on_fullhours
        {
            get
            {
                return _prj_on_fullhours;
            }
            set
            {
                if( value != _prj_on_fullhours )
                {
                    _prj_on_fullhours = value;
                    RaisePropertyChanged(() => prj_on_fullhours);
                }
            }
        }
        public Double prj_on_halfhours
        {
            get
            {
                return _prj_on_halfhours;
            }
            set
            {
                // Compared through the getter, which returns _prj_on_halfhours, so the check
                // always reads the current stored value.
                if( !value.Equals( prj_on_halfhours) )
                {
                    _prj_on_halfhours = value;
                    RaisePropertyChanged(() => prj_on_halfhours);
                }
            }
        }
        public String prj_off
        {
            get
            {
                return _prj_off;
            }
            set
            {
                if( value != _prj_off )
                {
                    _prj_off = value;
                    RaisePropertyChanged(() => prj_off);
                }
            }
        }
        /// <summary>
        /// Whole-hour off value for prj; any Int32 is accepted, including values above 23.
        /// </summary>
        public Int32 prj_off_fullhours
        {
            get
            {
                return _prj_off_fullhours;
            }
            set
            {
                if( value != _prj_off_fullhours)
                {
                    _prj_off_fullhours = value;
                    RaisePropertyChanged(() => prj_off_fullhours);
                }
            }
        }
        public Double prj_off_halfhours
        {
            get
            {
                return _prj_off_halfhours;
            }
            set
            {
                if( !value.Equals( prj_off_halfhours) )
                {
                    _prj_off_halfhours = value;
                    RaisePropertyChanged(() => prj_off_halfhours);
                }
            }
        }
        /// <summary>
        /// prj has both an auto-on and an auto-off String, while p1 has only an auto-off entry.
        /// </summary>
        public String prj_auto_on
        {
            get
            {
                return _prj_auto_on;
            }
            set
            {
                if( value != _prj_auto_on )
                {
                    _prj_auto_on = value;
                    RaisePropertyChanged(() => prj_auto_on);
                }
            }
        }
        /// <summary>
        /// Auto-off text for prj, independent of prj_auto_on; both may hold values at once.
        /// </summary>
        public String prj_auto_off
        {
            get
            {
                return _prj_auto_off;
            }
            set
            {
                if( value != _prj_auto_off )
                {
                    _prj_auto_off = value;
                    RaisePropertyChanged(() => prj_auto_off);
                }
            }
        }
        /// <summary>
        /// Start of the ax1 set, again with a String, whole-hour and half-hour value for on and
        /// off.
        /// </summary>
        public String ax1_on
        {
            get
            {
                return _ax1_on;
            }
            set
            {
                if( value != _ax1_on )
                {
                    _ax1_on = value;
                    RaisePropertyChanged(() => ax1_on);
                }
            }
        }
        public Int32 ax1_on_fullhours
        {
            get
            {
                return _ax1_on_fullhours;
            }
            set
            {
                if( value != _ax1_on_fullhours )
                {
                    _ax1_on_fullhours = value;
                    RaisePropertyChanged(() => ax1_on_fullhours);
                }
            }
        }
        public Double ax1_on_halfhours
        {
            get
            {
                return _ax1_on_halfhours;
            }
            set
            {
                // Equals-based check: assigning the same double twice, for example 0.5 then 0.5,
                // stores once and notifies once.
                if( !value.Equals( ax1_on_halfhours) )
                {
                    _ax1_on_halfhours = value;
                    RaisePropertyChanged(() => ax1_on_halfhours);
                }
            }
        }
        public String ax1_off
        {
            get
            {
                return _ax1_off;
            }
            set
            {
                if( value != _ax1_off )
                {
                    _ax1_off = value;
                    RaisePropertyChanged(() => ax1_off);
                }
            }
        }
        /// <summary>
        /// Backed by _ax1_off_fullhours; the change check skips notification when the same whole
        /// hour is written back.
        /// </summary>
        public Int32   ax1_off_fullhours
        {
            get
            {
                return _ax1_off_fullhours;
            }
            set
            {
                if( value != _ax1_off_fullhours )
                {
                    _ax1_off_fullhours = value;
                    RaisePropertyChanged(() => ax1_off_fullhours);
                }
            }
        }
        public Double ax1_off_halfhours
        {
            get
            {
                return _ax1_off_halfhours;
            }
            set
            {
                if( !value.Equals( ax1_off_halfhours) )
                {
                    _ax1_off_halfhours = value;
                    RaisePropertyChanged(() => ax1_off_halfhours);
                }
            }
        }
        /// <summary>
        /// Named aux1 while its neighbours use ax1; a binding must use this exact name, because the
        /// name taken from the lambda is what the notification carries.
        /// </summary>
        public String aux1_auto_off
        {
            get
            {
                return _aux1_auto_off;
            }
            set
            {
                if( value != _aux1_auto_off )
                {
                    _aux1_auto_off = value;
                    RaisePropertyChanged(() => aux1_auto_off);
                }
            }
        }
        /*
         * AUX 2
         * 
         * 
         */

        public  String ax2_on
        {
            get
            {
                return  _ax2_on;
            }
            // Same change-only setter as the ax1 entries: equal strings are ignored, and different
            // ones, including null, are stored and then notified.
            set
            {
                if( value != _ax2_on )
                {
                    _ax2_on = value;
                    RaisePropertyChanged(() => ax2_on);
                }
            }
        }
        /// <summary>
        /// Whole-hour on value for ax2, backed by _ax2_on_fullhours with the same exact Int32
        /// comparison.
        /// </summary>
        public   Int32   ax2_on_fullhours
        {
            get
            {
                return _ax2_on_fullhours;
            }
            set
            {
                if( value != _ax2_on_fullhours )
                {
                    _ax2_on_fullhours = value;
                    RaisePropertyChanged(() => ax2_on_fullhours);
                }
            }
        }

        public  Double ax2_on_halfhours
        {
            get
            {
                return _ax2_on_halfhours;
            }
            set
            {
                // Compared with Equals, so NaN or a switch between 0.0 and -0.0 is not treated as
                // a change.
                if( !value.Equals( ax2_on_halfhours ))
                {
                    _ax2_on_halfhours = value;
                    RaisePropertyChanged(() => ax2_on_halfhours);
                }
            }
        }
        /// <summary>
        /// Off text for ax2; setting it does not affect ax2_on or either ax2 hour value.
        /// </summary>
        public         String ax2_off
        {
            get
            {
                return _ax2_off;
            }
            set
            {
                if( value != _ax2_off )
                {
                    _ax2_off = value;
                    RaisePropertyChanged(() => ax2_off);
                }
            }
        }
        /// <summary>
        /// Whole-hour off value for ax2, stored and notified only when it differs from
        /// _ax2_off_fullhours.
        /// </summary>
        public  Int32   ax2_off_fullhours
        {
            get
            {
                return _ax2_off_fullhours;
            }
            set
            {
                if( value != _ax2_off_fullhours )
                {
                    _ax2_off_fullhours = value;
                    RaisePropertyChanged(() => ax2_off_fullhours);
                }
            }
        }
    }
}
