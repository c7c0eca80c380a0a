/*
 * Turns the four BLE characteristic values of a Meteor device into what a detail screen binds to.
 * Update is the only public entry point. It waits until all four characteristic view models hold a
 * value and runs the base update. It then compares each value with the one kept from the last
 * accepted pass and, unless the controller check rejects all four, stores the new values and runs
 * a fixed chain of private steps. Those steps read the characteristic view models and the static
 * ConfigurationController and MainWifiController state. They write display strings back into the
 * characteristic view models, feed the time-slot objects, and set bindable flags that choose which
 * screen blocks show, so the order of the chain decides which value of a shared flag survives.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels.BLE;
using System;
using Xamarin.Forms;

namespace Meteor_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// Specialises the generic BLE service detail view model for Meteor models. It keeps one
    /// bindable bool per screen block or sub-block, and Update recomputes all of them from the
    /// characteristics.
    /// </summary>
    public class ServiceDetailMeteorViewModel : ServiceDetailViewModel
    {
        /// <summary>
        /// The base constructor runs before this body, and the body dereferences
        /// characteristicListVM, so the base must have created that list by then.
        /// </summary>
        public ServiceDetailMeteorViewModel() : base()
        {
            // Replaces the four generic characteristic view models with Meteor-specific ones.
            // Every later step reads Meteor-only members such as M2B_ORP, mode_ph or
            // p1_on_halfhours from them, so these assignments have to stay in place.
            characteristicListVM.Characteristic1 = new Characteristic1MeteorViewModel();
            characteristicListVM.Characteristic2 = new Characteristic2MeteorViewModel();
            characteristicListVM.Characteristic3 = new Characteristic3MeteorViewModel();
            characteristicListVM.Characteristic4 = new Characteristic4MeteorViewModel();
        }

        /// <summary>
        /// Each of these holds the raw value of its characteristic from the last Update pass that
        /// got past the change check. Update passes it to
        /// MainWifiController.CheckValidCharacteristicValue as the previous value and overwrites it
        /// right after that check.
        /// </summary>
        private string LastCharacteristicValue1 = "";
        private string LastCharacteristicValue2 = "";
        private string LastCharacteristicValue3 = "";
        private string LastCharacteristicValue4 = "";

        /// <summary>
        /// Every bindable flag below follows one pattern: the setter stores the value and raises
        /// PropertyChanged only when the value differs. Update reassigns most flags on every pass,
        /// so bound views are notified only on a real change.
        /// </summary>
        bool _subblock_visible_mono;
        /// <summary>
        /// True when the projector mode is Mono, set by ManagementOfDifferentProjectorModes.
        /// </summary>
        public bool subblock_visible_mono
        {
            get { return _subblock_visible_mono; }
            set
            {
                if (value != _subblock_visible_mono)
                {
                    _subblock_visible_mono = value;
                    RaisePropertyChanged(() => subblock_visible_mono);
                }
            }
        }

        bool _subblock_visible_toggle_switch;
        /// <summary>
        /// True when the projector mode is ToggleSwitch, set by
        /// ManagementOfDifferentProjectorModes.
        /// </summary>
        public bool subblock_visible_toggle_switch
        {
            get { return _subblock_visible_toggle_switch; }
            set
            {
                if (value != _subblock_visible_toggle_switch)
                {
                    _subblock_visible_toggle_switch = value;
                    RaisePropertyChanged(() => subblock_visible_toggle_switch);
                }
            }
        }

        bool _subblock_visible_rcplus;
        /// <summary>
        /// True when the projector mode is RCplus, set by ManagementOfDifferentProjectorModes.
        /// </summary>
        public bool subblock_visible_rcplus
        {
            get { return _subblock_visible_rcplus; }
            set
            {
                if (value != _subblock_visible_rcplus)
                {
                    _subblock_visible_rcplus = value;
                    RaisePropertyChanged(() => subblock_visible_rcplus);
                }
            }
        }

        bool _bloc_visible_filtration;
        /// <summary>
        /// The bloc_visible_* flags are written by ManagingBlockVisibility according to
        /// ConfigurationController.ModelNumber.
        /// </summary>
        public bool bloc_visible_filtration
        {
            get { return _bloc_visible_filtration; }
            set
            {
                if (value != _bloc_visible_filtration)
                {
                    _bloc_visible_filtration = value;
                    RaisePropertyChanged(() => bloc_visible_filtration);
                }
            }
        }

        bool _bloc_visible_lights;
        public bool bloc_visible_lights
        {
            get { return _bloc_visible_lights; }
            set
            {
                if (value != _bloc_visible_lights)
                {
                    _bloc_visible_lights = value;
                    RaisePropertyChanged(() => bloc_visible_lights);
                }
            }
        }

        bool _bloc_visible_aux1;
        public bool bloc_visible_aux1
        {
            get { return _bloc_visible_aux1; }
            set
            {
                if (value != _bloc_visible_aux1)
                {
                    _bloc_visible_aux1 = value;
                    RaisePropertyChanged(() => bloc_visible_aux1);
                }
            }
        }

        bool _bloc_visible_waterlevel;
        /// <summary>
        /// Set false for METEORXC and true for the other model branches in ManagingBlockVisibility.
        /// </summary>
        public bool bloc_visible_waterlevel
        {
            get { return _bloc_visible_waterlevel; }
            set
            {
                if (value != _bloc_visible_waterlevel)
                {
                    _bloc_visible_waterlevel = value;
                    RaisePropertyChanged(() => bloc_visible_waterlevel);
                }
            }
        }

        bool _bloc_visible_aux2;
        public bool bloc_visible_aux2
        {
            get { return _bloc_visible_aux2; }
            set
            {
                if (value != _bloc_visible_aux2)
                {
                    _bloc_visible_aux2 = value;
                    RaisePropertyChanged(() => bloc_visible_aux2);
                }
            }
        }

        bool _bloc_visible_electrolyse;
        /// <summary>
        /// Set true only in the METEORXC branch of ManagingBlockVisibility.
        /// </summary>
        public bool bloc_visible_electrolyse
        {
            get { return _bloc_visible_electrolyse; }
            set
            {
                if (value != _bloc_visible_electrolyse)
                {
                    _bloc_visible_electrolyse = value;
                    RaisePropertyChanged(() => bloc_visible_electrolyse);
                }
            }
        }

        bool _bloc_visible_orp;
        /// <summary>
        /// For METEORXC and METEOR2 this follows Characteristic4.M2B_ORP; for any other model
        /// number it is false.
        /// </summary>
        public bool bloc_visible_orp
        {
            get { return _bloc_visible_orp; }
            set
            {
                if (value != _bloc_visible_orp)
                {
                    _bloc_visible_orp = value;
                    RaisePropertyChanged(() => bloc_visible_orp);
                }
            }
        }

        bool _bloc_visible_ph;
        /// <summary>
        /// ManagingBlockVisibility clears this, and PhileoPHManagement can then set it true for
        /// METEOR2 when a Phileo is detected.
        /// </summary>
        public bool bloc_visible_ph
        {
            get { return _bloc_visible_ph; }
            set
            {
                if (value != _bloc_visible_ph)
                {
                    _bloc_visible_ph = value;
                    RaisePropertyChanged(() => bloc_visible_ph);
                }
            }
        }

        bool _bloc_visible_phxc;
        /// <summary>
        /// For METEORXC, ManagingBlockVisibility sets this from Characteristic4.M2B_RPH, and
        /// PhileoPHManagement can then force it true when a Phileo is detected.
        /// </summary>
        public bool bloc_visible_phxc
        {
            get { return _bloc_visible_phxc; }
            set
            {
                if (value != _bloc_visible_phxc)
                {
                    _bloc_visible_phxc = value;
                    RaisePropertyChanged(() => bloc_visible_phxc);
                }
            }
        }

        bool _subbloc_visible_ph_mod;
        public bool subbloc_visible_ph_mod
        {
            get { return _subbloc_visible_ph_mod; }
            set
            {
                if (value != _subbloc_visible_ph_mod)
                {
                    _subbloc_visible_ph_mod = value;
                    RaisePropertyChanged(() => subbloc_visible_ph_mod);
                }
            }
        }

        bool _subbloc_visible_ph_mod_xc;
        public bool subbloc_visible_ph_mod_xc
        {
            get { return _subbloc_visible_ph_mod_xc; }
            set
            {
                if (value != _subbloc_visible_ph_mod_xc)
                {
                    _subbloc_visible_ph_mod_xc = value;
                    RaisePropertyChanged(() => subbloc_visible_ph_mod_xc);
                }
            }
        }

        bool _is_meteor_xc;
        /// <summary>
        /// Written in three places during one Update: OldVersionSystem, then
        /// ManagingBlockVisibility, then ManagementOfWaterLevelIcons. Only the last write of a pass
        /// reaches the screen as the final value.
        /// </summary>
        public bool is_meteor_xc
        {
            get { return _is_meteor_xc; }
            set
            {
                if (value != _is_meteor_xc)
                {
                    _is_meteor_xc = value;
                    RaisePropertyChanged(() => is_meteor_xc);
                }
            }
        }

        bool _is_meteor_xc_xo;
        public bool is_meteor_xc_xo
        {
            get { return _is_meteor_xc_xo; }
            set
            {
                if (value != _is_meteor_xc_xo)
                {
                    _is_meteor_xc_xo = value;
                    RaisePropertyChanged(() => is_meteor_xc_xo);
                }
            }
        }

        bool _is_meteor_xc_xp;
        public bool is_meteor_xc_xp
        {
            get { return _is_meteor_xc_xp; }
            set
            {
                if (value != _is_meteor_xc_xp)
                {
                    _is_meteor_xc_xp = value;
                    RaisePropertyChanged(() => is_meteor_xc_xp);
                }
            }
        }

        bool _ORP_option_and_no_errors;
        /// <summary>
        /// Recomputed by CheckORP from the ORP option flag and two error flags.
        /// </summary>
        public bool ORP_option_and_no_errors
        {
            get { return _ORP_option_and_no_errors; }
            set
            {
                if (value != _ORP_option_and_no_errors)
                {
                    _ORP_option_and_no_errors = value;
                    RaisePropertyChanged(() => ORP_option_and_no_errors);
                }
            }
        }

        bool _display_consigne;
        /// <summary>
        /// display_consigne and display_consigne_xc are set as a pair by ManagingBlockVisibility.
        /// METEORXC gets the _xc variant and every other model gets the plain one.
        /// </summary>
        public bool display_consigne
        {
            get { return _display_consigne; }
            set
            {
                if (value != _display_consigne)
                {
                    _display_consigne = value;
                    RaisePropertyChanged(() => display_consigne);
                }
            }
        }

        bool _display_consigne_xc;
        public bool display_consigne_xc
        {
            get { return _display_consigne_xc; }
            set
            {
                if (value != _display_consigne_xc)
                {
                    _display_consigne_xc = value;
                    RaisePropertyChanged(() => display_consigne_xc);
                }
            }
        }

        bool _is_heater_and_sup_5;
        /// <summary>
        /// Recomputed by IsHeater from the heater flag and the temperature setpoint.
        /// </summary>
        public bool is_heater_and_sup_5
        {
            get { return _is_heater_and_sup_5; }
            set
            {
                if (value != _is_heater_and_sup_5)
                {
                    _is_heater_and_sup_5 = value;
                    RaisePropertyChanged(() => is_heater_and_sup_5);
                }
            }
        }

        bool _is_heater_and_inf_5;
        public bool is_heater_and_inf_5
        {
            get { return _is_heater_and_inf_5; }
            set
            {
                if (value != _is_heater_and_inf_5)
                {
                    _is_heater_and_inf_5 = value;
                    RaisePropertyChanged(() => is_heater_and_inf_5);
                }
            }
        }

        /// <summary>
        /// Entry point for refreshing the screen from the characteristics. Each step before the
        /// chain can end the pass early, and the chain itself runs only when characteristics 1 and
        /// 2 are non-empty.
        /// </summary>
        public override void Update()
        {
            string methodName = "Update";
            // Logs all four raw values before any early return, so skipped passes still show what
            // arrived.
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValue1 = ", characteristicListVM.Characteristic1.CharacteristicValue);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValue2 = ", characteristicListVM.Characteristic2.CharacteristicValue);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValue3 = ", characteristicListVM.Characteristic3.CharacteristicValue);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "CharacteristicValue4 = ", characteristicListVM.Characteristic4.CharacteristicValue);

            // Any characteristic that has not yet received a value stops the whole pass. Nothing
            // runs, not even base.Update, until all four are non-null.
            if (characteristicListVM.Characteristic1.CharacteristicValue == null)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "SKIPPED 1"); return;
            }
            if (characteristicListVM.Characteristic2.CharacteristicValue == null)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "SKIPPED 2"); return;
            }
            if (characteristicListVM.Characteristic3.CharacteristicValue == null)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "SKIPPED 3"); return;
            }
            if (characteristicListVM.Characteristic4.CharacteristicValue == null)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "SKIPPED 4"); return;
            }

            // The base update runs on every pass with four non-null values, before the change
            // check, so it is not filtered by that check.
            base.Update();

            // The pass stops only when the controller check returns false for every one of the
            // four value/last-value pairs. If any single pair passes, all four stored values are
            // refreshed and the chain runs.
            if (!MainWifiController.CheckValidCharacteristicValue(characteristicListVM.Characteristic1.CharacteristicValue, LastCharacteristicValue1) &&
                !MainWifiController.CheckValidCharacteristicValue(characteristicListVM.Characteristic2.CharacteristicValue, LastCharacteristicValue2) &&
                !MainWifiController.CheckValidCharacteristicValue(characteristicListVM.Characteristic3.CharacteristicValue, LastCharacteristicValue3) &&
                !MainWifiController.CheckValidCharacteristicValue(characteristicListVM.Characteristic4.CharacteristicValue, LastCharacteristicValue4))
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "SKIPPED"); return;
            }
            // The last values are stored before the empty-string test below. A pass where
            // characteristic 1 or 2 is empty still updates them, and the next pass is compared
            // against that state.
            LastCharacteristicValue1 = characteristicListVM.Characteristic1.CharacteristicValue;
            LastCharacteristicValue2 = characteristicListVM.Characteristic2.CharacteristicValue;
            LastCharacteristicValue3 = characteristicListVM.Characteristic3.CharacteristicValue;
            LastCharacteristicValue4 = characteristicListVM.Characteristic4.CharacteristicValue;

            // Characteristics 1 and 2 carry the schedules, modes and levels that every step reads,
            // so the chain needs both to be non-empty.
            if (characteristicListVM.Characteristic1.CharacteristicValue != "" && characteristicListVM.Characteristic2.CharacteristicValue != "")
            {
                DisplayOfFiltrationActivityTimePeriods();
                DisplayOfLightsActivityTimePeriods();
                DisplayOfAux1ActivityTimePeriods();
                // OldVersionSystem must run before ManagingBlockVisibility, which assigns the same
                // is_meteor_xc* flags again.
                OldVersionSystem();
                // This step runs on the BLE controller's own characteristic list, after the
                // schedule steps and before the flags are computed.
                FixCharacteristic4Update();
                CheckORP();
                // ManagingBlockVisibility resets the block flags from the model number.
                // PhileoPHManagement and ManagementOfWaterLevelIcons run after it on purpose,
                // because they set some of those flags true and would be overwritten if they ran
                // first.
                ManagingBlockVisibility();
                PhileoPHManagement();
                ManagementOfWaterLevelIcons();
                IsHeater();
                // Last in the chain, it only touches the three projector sub-block flags, which
                // nothing else here writes.
                ManagementOfDifferentProjectorModes();
            }
        }

        /// <summary>
        /// Builds the automatic filtration window and hands it, with the three programmed periods,
        /// to timeslot_filtration. The end is the start plus half of filt_clc, and both values are
        /// passed to FromHours, so they are treated as hours of the day.
        /// </summary>
        private void DisplayOfFiltrationActivityTimePeriods()
        {
            string methodName = "DisplayOfFiltrationActivityTimePeriods";
            double p1_auto_on = characteristicListVM.Characteristic1.p1_on_halfhours;
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_on", p1_auto_on);
            // Example: p1_on_halfhours = 22 and filt_clc = 6 give an end of 22 + 3 = 25.
            double p1_auto_off = characteristicListVM.Characteristic1.p1_on_halfhours + (characteristicListVM.Characteristic2.filt_clc / 2);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_off", p1_auto_off);
            // The hh format shows only the hours component of the TimeSpan and drops whole days.
            // An end of 25.0 is shown as "01:00", even though the wrap below has not yet run.
            characteristicListVM.Characteristic1.p1_auto_off = TimeSpan.FromHours(p1_auto_off).ToString(@"hh\:mm");
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_off", characteristicListVM.Characteristic1.p1_auto_off);
            // An end past 23.5 wraps past midnight by subtracting 24, so 25 becomes 1 before it
            // goes to the time slot. A value of exactly 23.5 is kept as is.
            if (p1_auto_off > 23.5)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_off", p1_auto_off);
                p1_auto_off = (0 + (p1_auto_off - 24));
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_off", p1_auto_off);
            }

            // The time slot gets the filtration mode, the computed auto window and the three
            // programmed on/off pairs p1 to p3 from characteristic 1.
            timeslot_filtration.UpdateTimeSlot(characteristicListVM.Characteristic1.MF_FILT, 3, p1_auto_on, p1_auto_off, characteristicListVM.Characteristic1.p1_on_halfhours, characteristicListVM.Characteristic1.p1_off_halfhours,
                                                                                                            characteristicListVM.Characteristic1.p2_on_halfhours, characteristicListVM.Characteristic1.p2_off_halfhours,
                                                                                                            characteristicListVM.Characteristic1.p3_on_halfhours, characteristicListVM.Characteristic1.p3_off_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "characteristicListVM.Characteristic1.MF_FILT", characteristicListVM.Characteristic1.MF_FILT);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "3", 3);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_on", p1_auto_on);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_auto_off", p1_auto_off);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_on_halfhours", characteristicListVM.Characteristic1.p1_on_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p1_off_halfhours", characteristicListVM.Characteristic1.p1_off_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p2_on_halfhours", characteristicListVM.Characteristic1.p2_on_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p2_off_halfhours", characteristicListVM.Characteristic1.p2_off_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p3_on_halfhours", characteristicListVM.Characteristic1.p3_on_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "p3_off_halfhours", characteristicListVM.Characteristic1.p3_off_halfhours);
        }

        /// <summary>
        /// Lights follow the same pattern as filtration, but with a fixed window of 4 starting at
        /// prj_auto_halfhours. The start and end are both formatted for display.
        /// </summary>
        private void DisplayOfLightsActivityTimePeriods()
        {
            string methodName = "DisplayOfLightsActivityTimePeriods";
            double prj_auto_on = characteristicListVM.Characteristic1.prj_auto_halfhours;
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_on", prj_auto_on);
            // Example: a start of 21 gives an end of 25, shown as "01:00" and wrapped to 1 for the
            // time slot.
            double prj_auto_off = characteristicListVM.Characteristic1.prj_auto_halfhours + 4;
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_off", prj_auto_off);
            characteristicListVM.Characteristic1.prj_auto_on = TimeSpan.FromHours(prj_auto_on).ToString(@"hh\:mm");
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_on", characteristicListVM.Characteristic1.prj_auto_on);
            characteristicListVM.Characteristic1.prj_auto_off = TimeSpan.FromHours(prj_auto_off).ToString(@"hh\:mm");
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_off", characteristicListVM.Characteristic1.prj_auto_off);
            if (prj_auto_off > 23.5)
            {
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_off", prj_auto_off);
                prj_auto_off = (0 + (prj_auto_off - 24));
                DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_off", prj_auto_off);

            }

            // Only one programmed on/off pair exists for the lights, so the second and third pairs
            // are passed as zeros.
            timeslot_lights.UpdateTimeSlot(characteristicListVM.Characteristic1.MF_PROJ, 1, prj_auto_on, prj_auto_off, characteristicListVM.Characteristic1.prj_on_halfhours, characteristicListVM.Characteristic1.prj_off_halfhours, 0, 0, 0, 0);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "characteristicListVM.Characteristic1.MF_PROJ", characteristicListVM.Characteristic1.MF_PROJ);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "1", 1);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_on", prj_auto_on);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "prj_auto_off", prj_auto_off);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "characteristicListVM.Characteristic1.prj_on_halfhours", characteristicListVM.Characteristic1.prj_on_halfhours);
            DebugController.PrintToConsole(GetType().Name, methodName, "INFOS", "characteristicListVM.Characteristic1.prj_off_halfhours", characteristicListVM.Characteristic1.prj_off_halfhours);
        }

        /// <summary>
        /// Aux1 follows the same pattern, with a window length taken from aux1_clc_halfhours. For
        /// example, a start of 20 and a length of 6 give 26, shown as "02:00" and wrapped to 2.
        /// </summary>
        private void DisplayOfAux1ActivityTimePeriods()
        {
            double aux1AutoOn = characteristicListVM.Characteristic1.ax1_on_halfhours;
            double aux1AutoOff = characteristicListVM.Characteristic1.ax1_on_halfhours + characteristicListVM.Characteristic1.aux1_clc_halfhours;
            characteristicListVM.Characteristic1.aux1_auto_off = TimeSpan.FromHours(aux1AutoOff).ToString(@"hh\:mm");
            if (aux1AutoOff > 23.5)
            {
                aux1AutoOff = (0 + (aux1AutoOff - 24));

            }

            // Only one programmed aux1 period exists, so the remaining pairs are zero. The mode
            // comes from MF_AUX1.
            timeslot_aux1.UpdateTimeSlot(characteristicListVM.Characteristic1.MF_AUX1, 1, aux1AutoOn, aux1AutoOff, characteristicListVM.Characteristic1.ax1_on_halfhours, characteristicListVM.Characteristic1.ax1_off_halfhours, 0, 0, 0, 0);
        }

        /// <summary>
        /// Derives the XC family flags from the hardware version string. "XL" counts as both XO and
        /// XP, so for "XL" all three flags start true.
        /// </summary>
        private void OldVersionSystem()
        {
            string methodName = "OldVersionSystem";
            is_meteor_xc = (ConfigurationController.HardwareVersion == "XO" || ConfigurationController.HardwareVersion == "XP" || ConfigurationController.HardwareVersion == "XL");
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "is_meteor_xc = ", is_meteor_xc);
            is_meteor_xc_xo = (ConfigurationController.HardwareVersion == "XO" || ConfigurationController.HardwareVersion == "XL");
            is_meteor_xc_xp = (ConfigurationController.HardwareVersion == "XP" || ConfigurationController.HardwareVersion == "XL");

            // The XO flag then ignores the hardware version and simply mirrors the ORP option in
            // characteristic 4.
            if (characteristicListVM.Characteristic4.M2B_ORP)
            {
                is_meteor_xc_xo = true;
            }
            else
            {
                is_meteor_xc_xo = false;
            }
        }

        /// <summary>
        /// Only for the METEORXC model, it asks the characteristic 4 held by
        /// MainWifiController.BleController's device list to refresh its values. For other models
        /// nothing happens.
        /// </summary>
        private void FixCharacteristic4Update()
        {
            string methodName = "FixCharacteristic4Update";
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "METEORXC Characteristic4.UpdateValues");
                MainWifiController.BleController.DeviceBleListVM.Characteristic4.UpdateValues();
            }
        }

        /// <summary>
        /// True only when the ORP option is present in characteristic 4 and characteristic 2
        /// reports neither ERR_CALX nor ERR_PHOX.
        /// </summary>
        private void CheckORP()
        {
            ORP_option_and_no_errors = characteristicListVM.Characteristic4.ELB_ORP && !characteristicListVM.Characteristic2.ERR_CALX && !characteristicListVM.Characteristic2.ERR_PHOX;
        }

        private void ManagingTimeTableVisibility()
        {

        }

        /// <summary>
        /// Chooses the visible blocks and the setpoint display variant from
        /// ConfigurationController.ModelNumber. Each branch assigns its flags outright, so flags
        /// set earlier in the pass, for example by OldVersionSystem, are replaced here.
        /// </summary>
        private void ManagingBlockVisibility()
        {
            string methodName = "ManagingBlockVisibility";
            if (ConfigurationController.ModelNumber == "METEORXC") //Display METEOR XC specifies features
            {
                display_consigne = false;
                display_consigne_xc = true;
                is_meteor_xc = true;
                is_meteor_xc_xo = false;
                is_meteor_xc_xp = false;
                bloc_visible_filtration = true;
                bloc_visible_lights = true;
                bloc_visible_aux1 = true;
                bloc_visible_waterlevel = false;
                bloc_visible_aux2 = true;
                bloc_visible_electrolyse = true;
                bloc_visible_orp = characteristicListVM.Characteristic4.M2B_ORP;
                bloc_visible_ph = false;
                bloc_visible_phxc = characteristicListVM.Characteristic4.M2B_RPH;
            }
            else if (ConfigurationController.ModelNumber == "METEOR2") //Display METEOR specifies features
            {
                // METEOR2 layout: the water-level block is shown, the electrolysis and pH XC
                // blocks are hidden, ORP follows M2B_ORP, and the plain pH block starts hidden so
                // PhileoPHManagement can turn it on.
                display_consigne = true;
                display_consigne_xc = false;
                is_meteor_xc = false;
                is_meteor_xc_xo = true;
                is_meteor_xc_xp = false;
                bloc_visible_filtration = true;
                bloc_visible_lights = true;
                bloc_visible_aux1 = true;
                bloc_visible_waterlevel = true;
                bloc_visible_aux2 = true;
                bloc_visible_electrolyse = false;
                bloc_visible_orp = characteristicListVM.Characteristic4.M2B_ORP;
                bloc_visible_ph = false;
                bloc_visible_phxc = false;
            }
            else //Display METEOR & other
            {
                // Any other model number takes this branch, including an empty or unexpected
                // value. It shows the common blocks and hides electrolysis, ORP and pH.
                display_consigne = true;
                display_consigne_xc = false;
                is_meteor_xc = false;
                is_meteor_xc_xo = false;
                is_meteor_xc_xp = false;
                bloc_visible_filtration = true;
                bloc_visible_lights = true;
                bloc_visible_aux1 = true;
                bloc_visible_waterlevel = true;
                bloc_visible_aux2 = true;
                bloc_visible_electrolyse = false;
                bloc_visible_orp = false;
                bloc_visible_ph = false;
            }
            // Logs the final flag state for this branch. These are the values the later steps
            // start from.
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "display_consigne", display_consigne);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "display_consigne_xc", display_consigne_xc);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "is_meteor_xc", is_meteor_xc);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "is_meteor_xc_xo", is_meteor_xc_xo);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "is_meteor_xc_xp", is_meteor_xc_xp);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_filtration", bloc_visible_filtration);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_lights", bloc_visible_lights);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_aux1", bloc_visible_aux1);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_waterlevel", bloc_visible_waterlevel);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_aux2", bloc_visible_aux2);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_electrolyse", bloc_visible_electrolyse);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_orp", bloc_visible_orp);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_ph", bloc_visible_ph);
            DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_phxc", bloc_visible_phxc);
        }

        /// <summary>
        /// Runs only when MainWifiController reports a Phileo device. It turns on the pH block that
        /// matches the model and copies the pH mode, reading and setpoint into characteristic 1 for
        /// display.
        /// </summary>
        private void PhileoPHManagement()
        {
            string methodName = "PhileoPHManagement";
            // These two checks run after ManagingBlockVisibility has reset bloc_visible_ph and
            // bloc_visible_phxc, so a detected Phileo can override them.
            if (MainWifiController.PhileoDetected && ConfigurationController.ModelNumber == "METEOR2")
            {
                bloc_visible_ph = true;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_ph", bloc_visible_ph);
            }
            if (MainWifiController.PhileoDetected && ConfigurationController.ModelNumber == "METEORXC")
            {
                bloc_visible_phxc = true;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "bloc_visible_phxc", bloc_visible_phxc);
            }
            if (MainWifiController.PhileoDetected)
            {
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "mode_ph = ", Convert.ToInt32(characteristicListVM.Characteristic4.mode_ph));
                // The pH mode from characteristic 4 becomes an integer index on characteristic 1.
                characteristicListVM.Characteristic1.MF_RPH_index = Convert.ToInt32(characteristicListVM.Characteristic4.mode_ph);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "MF_RPH_index = ", Convert.ToDouble(characteristicListVM.Characteristic1.MF_RPH_index));
                // Indexes 0 to 3 map to OFF, MANU, pH- and pH+. Any other index leaves
                // MF_RPH_display at whatever it held before.
                if (characteristicListVM.Characteristic1.MF_RPH_index == 0)
                {
                    characteristicListVM.Characteristic1.MF_RPH_display = "OFF";
                }
                if (characteristicListVM.Characteristic1.MF_RPH_index == 1)
                {
                    characteristicListVM.Characteristic1.MF_RPH_display = "MANU";
                }
                if (characteristicListVM.Characteristic1.MF_RPH_index == 2)
                {
                    characteristicListVM.Characteristic1.MF_RPH_display = "pH-";
                }
                if (characteristicListVM.Characteristic1.MF_RPH_index == 3)
                {
                    characteristicListVM.Characteristic1.MF_RPH_display = "pH+";
                }
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "ph_r = ", characteristicListVM.Characteristic3.ph_r);
                // The reading is doubled and converted to an integer. Convert.ToInt32 rounds to
                // the nearest whole number when the value is fractional, so a reading of 7.3
                // becomes 14.6 and then 15.
                characteristicListVM.Characteristic1.ph_r = Convert.ToInt32(characteristicListVM.Characteristic3.ph_r * 2);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "ph_r = ", characteristicListVM.Characteristic1.ph_r);
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "ph_c = ", characteristicListVM.Characteristic4.ph_c);
                // The setpoint is copied unchanged from characteristic 4 to characteristic 1.
                characteristicListVM.Characteristic1.ph_set = characteristicListVM.Characteristic4.ph_c;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "ph_set = ", characteristicListVM.Characteristic1.ph_set);
            }
        }

        /// <summary>
        /// Sets the water-level text and icon on characteristic 2 from its alarm flags and its
        /// level, or hides the water-level display when characteristic 4 reports no level sensor.
        /// </summary>
        private void ManagementOfWaterLevelIcons()
        {
            string methodName = "ManagementOfWaterLevelIcons";
            // Local snapshots of the flags and the level, used by the icon tests. WaterLevelIcon
            // starts from the current icon, so a level outside 0 to 4 keeps the icon already
            // shown.
            bool W_NSECU = characteristicListVM.Characteristic2.W_NSECU;
            bool W_NHIGH = characteristicListVM.Characteristic2.W_NHIGH;
            double level = characteristicListVM.Characteristic2.level;
            string WaterLevelIcon = characteristicListVM.Characteristic2.WaterLevelIcon;

            // With no sensor, the level is hidden and is_meteor_xc is forced true. This runs after
            // ManagingBlockVisibility, so it wins over that step's value for this pass.
            if (characteristicListVM.Characteristic4.M2B_NIV == WaterLevels.None)
            {
                characteristicListVM.Characteristic4.WaterLevelIsVisible = false;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "WaterLevelIsVisible = ", characteristicListVM.Characteristic4.WaterLevelIsVisible);
                is_meteor_xc = true;
                DebugController.PrintToConsole(GetType().FullName, methodName, "INFOS", "is_meteor_xc = ", is_meteor_xc);
            }
            else
            {
                // In every mode other than Overflow, the text comes from the two alarm flags and
                // the icon from the level combined with those flags.
                if (characteristicListVM.Characteristic4.M2B_NIV != WaterLevels.Overflow)
                {
                    // W_NSECU is tested first, so when both alarms are set only its translated
                    // message is shown. With no alarm the text is "OK".
                    if (characteristicListVM.Characteristic2.W_NSECU)
                    {
                        characteristicListVM.Characteristic2.level_display = MainWifiController.Translator["alert_w_nsecu"];
                    }
                    else if (characteristicListVM.Characteristic2.W_NHIGH)
                    {
                        characteristicListVM.Characteristic2.level_display = MainWifiController.Translator["alert_w_nhigh"];
                    }
                    else
                    {
                        characteristicListVM.Characteristic2.level_display = "OK";
                    }
                    // The tests are separate if statements, but their conditions exclude each
                    // other, so at most one assigns the icon. For example, level 1 with W_NHIGH
                    // set gives "ic_waterlevel_2r".
                    if ((W_NSECU == false && W_NHIGH == false && level == 0) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_1";
                    }
                    if (((W_NSECU == true || W_NHIGH == true) && level == 0) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_1r";
                    }
                    if ((W_NSECU == false && W_NHIGH == false && level == 1) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_2";
                    }
                    if (((W_NSECU == true || W_NHIGH == true) && level == 1) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_2r";
                    }
                    if ((W_NSECU == false && W_NHIGH == false && level == 2) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_3";
                    }
                    if (((W_NSECU == true || W_NHIGH == true) && level == 2) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_3r";
                    }
                    if ((W_NSECU == false && W_NHIGH == false && level == 3) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_4";
                    }
                    if (((W_NSECU == true || W_NHIGH == true) && level == 3) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_4r";
                    }
                    if ((W_NSECU == false && W_NHIGH == false && level == 4) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_5r";
                    }
                    if (((W_NSECU == true || W_NHIGH == true) && level == 4) == true)
                    {
                        WaterLevelIcon = "ic_waterlevel_5r";
                    }
                }
                else
                {
                    // In Overflow mode the text shows the level as one of five steps, so level 2
                    // is displayed as "3 / 5".
                    characteristicListVM.Characteristic2.level_display = (characteristicListVM.Characteristic2.level + 1).ToString() + " / 5";
                    // Here the icon depends on the level alone: levels 0, 1 and 4 use the "r"
                    // variants and levels 2 and 3 use the plain ones.
                    if (level == 0)
                    {
                        WaterLevelIcon = "ic_waterlevel_1r";
                    }
                    if (level == 1)
                    {
                        WaterLevelIcon = "ic_waterlevel_2r";
                    }
                    if (level == 2)
                    {
                        WaterLevelIcon = "ic_waterlevel_3";
                    }
                    if (level == 3)
                    {
                        WaterLevelIcon = "ic_waterlevel_4";
                    }
                    if (level == 4)
                    {
                        WaterLevelIcon = "ic_waterlevel_5r";
                    }
                }
                // The icon is written back only when a sensor is present. In the None case the
                // previous icon stays on characteristic 2.
                characteristicListVM.Characteristic2.WaterLevelIcon = WaterLevelIcon;
            }
        }

        /// <summary>
        /// Both flags are false whenever characteristic 4 reports no heater.
        /// </summary>
        private void IsHeater()
        {
            // With a heater, the comparison is strict, so a setpoint of 6 sets this flag and a
            // setpoint of exactly 5 clears it.
            is_heater_and_sup_5 = (characteristicListVM.Characteristic4.IsHeater && characteristicListVM.Characteristic2.set_temp_degrees > 5);
            is_heater_and_inf_5 = (characteristicListVM.Characteristic4.IsHeater && characteristicListVM.Characteristic2.set_temp_degrees < 33);
        }

        /// <summary>
        /// Shows exactly one projector sub-block for the Mono, ToggleSwitch and RCplus modes. Any
        /// other M2B_PRJ value matches no branch, and the three flags keep their values from the
        /// previous pass.
        /// </summary>
        private void ManagementOfDifferentProjectorModes()
        {
            if (characteristicListVM.Characteristic4.M2B_PRJ == Proj.Mono) //MONO
            {
                subblock_visible_mono = true;
                subblock_visible_toggle_switch = false;
                subblock_visible_rcplus = false;
            }
            else if (characteristicListVM.Characteristic4.M2B_PRJ == Proj.ToggleSwitch) //TOGGLE SWITCH
            {
                subblock_visible_mono = false;
                subblock_visible_toggle_switch = true;
                subblock_visible_rcplus = false;
            }
            else if (characteristicListVM.Characteristic4.M2B_PRJ == Proj.RCplus) //RC PLUS
            {
                subblock_visible_mono = false;
                subblock_visible_toggle_switch = false;
                subblock_visible_rcplus = true;
            }
        }
    }
}
