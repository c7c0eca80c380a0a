/*
 * Declares the properties that expose a device's M2B configuration to data binding: raw
 * configuration strings, typed project, auxiliary and water-level values each paired with a
 * separate display string, visibility flags, lighting integers and two double readings. Apart from
 * _el_prog, the backing fields live in other parts of this partial class. Each setter writes its
 * field and raises PropertyChanged only when the value actually changes. Code that fills these
 * properties can therefore assign them freely without flooding bound views with redundant updates.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Library_Wifi_Xamarin.Controllers;

using Xamarin.Forms;

using MvvmCross.Platform;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Library_Wifi_Xamarin.Models;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        #region Attributes

        /// <summary>
        /// Initialised to 1 rather than left at the int default of 0.
        /// </summary>
        private int _el_prog = 1;
        #endregion

        #region Properties

        /// <summary>
        /// The equality test runs before the write, so a repeated value neither replaces the field
        /// nor notifies. The event is raised only after the field holds the new value, so handlers
        /// that read m2b_conf1 see the update.
        /// </summary>
        public string m2b_conf1
        {
            get => _m2b_conf1;

            set
            {
                // String != compares contents, so assigning an equal but separate string, or null
                // over null, raises nothing.
                if (value != _m2b_conf1)
                {
                    _m2b_conf1 = value;

                    // The lambda names the property, so renaming it keeps the notified name in
                    // step without a string literal to update.
                    RaisePropertyChanged(() => m2b_conf1);
                }
            }
        }
        public string M2B_PVV
        {
            get => _m2b_pvv;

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
        /// Proj, Aux1 and WaterLevels are compared with !=, so whether a new but equal value
        /// notifies depends on how those types define equality.
        /// </summary>
        public Proj M2B_PRJ
        {
            get => _m2b_prj;

            set
            {
                if (value != _m2b_prj)
                {
                    _m2b_prj = value;

                    RaisePropertyChanged(() => M2B_PRJ);
                }
            }
        }
        /// <summary>
        /// The text shown for the project is a property of its own; setting M2B_PRJ here does not
        /// change it, and the two can drift apart unless both are assigned.
        /// </summary>
        public string M2B_PRJ_display
        {
            get => _m2b_prj_display;

            set
            {
                if (value != _m2b_prj_display)
                {
                    _m2b_prj_display = value;

                    RaisePropertyChanged(() => M2B_PRJ_display);
                }
            }
        }
        public Aux1 M2B_AX1
        {
            get => _m2b_aux1;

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
            get => _m2b_ax1_display;

            set
            {
                if (value != _m2b_ax1_display)
                {
                    _m2b_ax1_display = value;

                    RaisePropertyChanged(() => M2B_AX1_display);
                }
            }
        }
        public bool Aux1ModeIsVisible
        {
            get => _aux1ModeIsVisible;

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
            get => _m2b_conf2;

            set
            {
                if (value != _m2b_conf2)
                {
                    _m2b_conf2 = value;

                    RaisePropertyChanged(() => m2b_conf2);
                }
            }
        }
        public WaterLevels M2B_NIV
        {
            get => _m2b_niv;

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
            get => _m2b_niv_display;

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
            get => _waterLevelIsVisible;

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
            get => _m2b_pch;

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
            get => _m2b_aux2;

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
            get => _m2b_conf3;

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
            get => _m2b_conf4;

            set
            {
                if (value != _m2b_conf4)
                {
                    _m2b_conf4 = value;

                    RaisePropertyChanged(() => m2b_conf4);
                }
            }
        }
        public int EL_LUM
        {
            get => _el_lum;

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
            get => _el_spd;

            set
            {
                if (value != _el_spd)
                {
                    _el_spd = value;

                    RaisePropertyChanged(() => EL_SPD);
                }
            }
        }
        public string Aux1Icon
        {
            get => _aux1Icon;

            set
            {
                if (value != _aux1Icon)
                {
                    _aux1Icon = value;

                    RaisePropertyChanged(() => Aux1Icon);
                }
            }
        }
        public bool IsHeater
        {
            get => _isHeater;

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
        /// Doubles use Equals instead of != because NaN != NaN is true, which would raise the event
        /// on every write of NaN; Equals treats two NaNs as equal.
        /// </summary>
        public double el_poolv
        {
            get => _el_poolv;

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
        /// Uses the same Equals check as el_poolv; 0.0 and -0.0 also count as equal, so a change of
        /// sign alone raises nothing.
        /// </summary>
        public double cnt_prod
        {
            get => _cnt_prod;

            set
            {
                if (!value.Equals(_cnt_prod))
                {
                    _cnt_prod = value;

                    RaisePropertyChanged(() => cnt_prod);
                }
            }
        }
        #endregion

    }
}
