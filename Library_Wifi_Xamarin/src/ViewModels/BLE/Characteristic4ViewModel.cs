/*
 * Decodes one hex-text characteristic frame into configuration flags, levels, display labels and
 * icon names for data binding. GetValuesFromReturn runs two phases in a fixed order. First the
 * recovery methods cut fixed-offset fields from the text into binary strings, integers and flags.
 * Then the "using" methods turn those values into enum values, translated labels, visibility
 * switches and icon names. Most decoded values live in members not declared in this class, so
 * later steps read what earlier steps wrote. Several steps also write into other view models
 * reached through MainWifiController: the shared projector type, the regulation flag and the pH
 * setpoint.
 */
using System;
using System.Linq;
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// Adds brightness and speed icon properties to its base view model and fills the inherited
    /// decoded fields from one frame per call of GetValuesFromReturn.
    /// </summary>
    public class Characteristic4ViewModel : CharacteristicDetailViewModel
    {
        #region Attributs

        /// <summary>
        /// Icon name for the current brightness level, followed by four per-level slot icons; each
        /// slot field holds either an active name or its "_disabled" variant.
        /// </summary>
        private string _brightnessLightIcon;
        private string _brightness1LightIcon;
        private string _brightness2LightIcon;
        private string _brightness3LightIcon;
        private string _brightness4LightIcon;

        /// <summary>
        /// Same scheme for speed, with one current-level icon and three slot icons.
        /// </summary>
        private string _speedLightIcon;
        private string _speed1LightIcon;
        private string _speed2LightIcon;
        private string _speed3LightIcon;
        #endregion

        #region Methods

        // Recovering the values 
        public void GetValuesFromReturn(string CharacteristicValue)
        {
            const string currentMethod = nameof(Characteristic4ViewModel);

            // The argument is only logged here; the parse steps read the CharacteristicValue
            // member, so that member must already hold the frame when this runs.
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "CharacteristicValue", CharacteristicValue);
            try
            {
                // Recovery must come first, because the second phase reads m2b_conf1 to m2b_conf4
                // and the flags that the first phase fills.
                RecoveryAllDataReturnedByTheProjector();
                UsingValuesRetrievedByTheProjector();
            }
            catch (Exception ex)
            {

                // A frame too short for a fixed offset makes Substring throw
                // ArgumentOutOfRangeException, which lands here and is reported. The remaining
                // steps are skipped, so values set before the throw stay and later ones keep their
                // older values.
                AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, currentMethod, "CATCH", "ex", ex.Message);
            }
        }
        #endregion

        #region Getter and Setter

        public string BrightnessLightIcon
        {
            get => _brightnessLightIcon;
            set
            {
                // Equal values return early, so bindings are not notified again when the same
                // frame repeats; every icon setter below follows this rule.
                if (value == _brightnessLightIcon)
                    return;
                _brightnessLightIcon = value;
                RaisePropertyChanged(nameof(BrightnessLightIcon));
            }
        }

        public string Brightness1LightIcon
        {
            get => _brightness1LightIcon;
            set
            {
                if (value == _brightness1LightIcon)
                    return;
                _brightness1LightIcon = value;
                RaisePropertyChanged(nameof(Brightness1LightIcon));
            }
        }

        public string Brightness2LightIcon
        {
            get => _brightness2LightIcon;
            set
            {
                if (value == _brightness2LightIcon)
                    return;
                _brightness2LightIcon = value;
                RaisePropertyChanged(nameof(Brightness2LightIcon));
            }
        }

        public string Brightness3LightIcon
        {
            get => _brightness3LightIcon;
            set
            {
                if (value == _brightness3LightIcon)
                    return;
                _brightness3LightIcon = value;
                RaisePropertyChanged(nameof(Brightness3LightIcon));
            }
        }

        public string Brightness4LightIcon
        {
            get => _brightness4LightIcon;
            set
            {
                if (value == _brightness4LightIcon)
                    return;
                _brightness4LightIcon = value;
                RaisePropertyChanged(nameof(Brightness4LightIcon));
            }
        }

        public string SpeedLightIcon
        {
            get => _speedLightIcon;
            set
            {
                if (value == _speedLightIcon)
                    return;
                _speedLightIcon = value;
                RaisePropertyChanged(nameof(SpeedLightIcon));
            }
        }

        public string Speed1LightIcon
        {
            get => _speed1LightIcon;
            set
            {
                if (value == _speed1LightIcon)
                    return;
                _speed1LightIcon = value;
                RaisePropertyChanged(nameof(Speed1LightIcon));
            }
        }

        public string Speed2LightIcon
        {
            get => _speed2LightIcon;
            set
            {
                if (value == _speed2LightIcon)
                    return;
                _speed2LightIcon = value;
                RaisePropertyChanged(nameof(Speed2LightIcon));
            }
        }

        public string Speed3LightIcon
        {
            get => _speed3LightIcon;
            set
            {
                if (value == _speed3LightIcon)
                    return;
                _speed3LightIcon = value;
                RaisePropertyChanged(nameof(Speed3LightIcon));
            }
        }
        #endregion

        #region Methods

        // Update of the Icons representing the switch level
        protected void updateBrightnessLightIcon()
        {
            // EL_LUM text "0" to "3" picks the current-level icon; any other text gives
            // "ic_alert".
            switch (EL_LUM.ToString())
            {
                case "0":
                    BrightnessLightIcon = "ic_brightness_low";
                    break;
                case "1":
                    BrightnessLightIcon = "ic_brightness_medium";

                    break;
                case "2":
                    BrightnessLightIcon = "ic_brightness_medium_high";
                    break;
                case "3":
                    BrightnessLightIcon = "ic_brightness_high";
                    break;
                default:
                    BrightnessLightIcon = "ic_alert";
                    break;
            }

            // A slot shows its active icon only when EL_LUM equals that slot's level and otherwise
            // shows the disabled variant. For example, EL_LUM 2 activates Brightness3LightIcon
            // while slots 1, 2 and 4 get disabled names. A value outside 0 to 3 disables all four
            // slots.
            if (EL_LUM.ToString() == "0")
                Brightness1LightIcon = "ic_brightness_low";
            else
                Brightness1LightIcon = "ic_brightness_low_disabled";
            if (EL_LUM.ToString() == "1")
                Brightness2LightIcon = "ic_brightness_medium";
            else
                Brightness2LightIcon = "ic_brightness_medium_disabled";
            if (EL_LUM.ToString() == "2")
                Brightness3LightIcon = "ic_brightness_medium_high";
            else
                Brightness3LightIcon = "ic_brightness_medium_high_disabled";
            if (EL_LUM.ToString() == "3")
                Brightness4LightIcon = "ic_brightness_high";
            else
                Brightness4LightIcon = "ic_brightness_high_disabled";
        }

        protected void updateSpeedLightIcon()
        {
            // Only levels 0 to 2 exist for speed; Speed() already maps the pair "11" to 0, so that
            // pair shows the slow icon here.
            switch (EL_SPD.ToString())
            {
                case "0":
                    SpeedLightIcon = "ic_light_speed_slow";
                    break;
                case "1":
                    SpeedLightIcon = "ic_light_speed_medium";
                    break;
                case "2":
                    SpeedLightIcon = "ic_light_speed_fast";
                    break;
                default:
                    SpeedLightIcon = "ic_alert";
                    break;
            }

            // Same slot rule as brightness; for example, EL_SPD 1 activates only Speed2LightIcon.
            if (EL_SPD.ToString() == "0")
                Speed1LightIcon = "ic_light_speed_slow";
            else
                Speed1LightIcon = "ic_light_speed_slow_disabled";
            if (EL_SPD.ToString() == "1")
                Speed2LightIcon = "ic_light_speed_medium";
            else
                Speed2LightIcon = "ic_light_speed_medium_disabled";
            if (EL_SPD.ToString() == "2")
                Speed3LightIcon = "ic_light_speed_fast";
            else
                Speed3LightIcon = "ic_light_speed_fast_disabled";
        }

        // Recovery of BLE data from represented devices 
        private void RecoveryAllDataReturnedByTheProjector()
        {
            // The first call fills m2b_conf1 to m2b_conf3, which the next three calls split into
            // flags, so this call must stay first; the Phileo step reads the raw text directly.
            RecoveryOfDataReturnedByTheProjector();
            RecoveryOfDataReturnedByM2B_CONF1();
            RecoveryOfDataReturnedByM2B_CONF2();
            RecoveryOfDataReturnedByM2B_CONF3();
            RecoveryOfDataReturnedByPhileo();
        }

        // PROJECTOR RESULTS
        private void RecoveryOfDataReturnedByTheProjector()
        {
            // Offsets step by three, so each field is read as two hex digits followed by one
            // separator character; offset 21 is the field at index 7 and offset 36 is the field at
            // index 12. The conf values keep binary text for picking bits by position, while
            // el_poolv and cnt_prod become the field's integer value.
            m2b_conf1 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(21, 2));
            m2b_conf2 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(24, 2));
            m2b_conf3 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(27, 2));
            m2b_conf4 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(30, 2));
            el_poolv = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(33, 2)));
            cnt_prod = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(36, 2)));
        }

        // M2B_CONF1 RESULTS
        private void RecoveryOfDataReturnedByM2B_CONF1()
        {
            // Later reads go up to index 7, so each conf string is expected to have eight
            // characters; index 7 is the last one.
            M2B_PVV = m2b_conf1?.Substring(7, 1);
        }

        // M2B_CONF2 RESULTS
        private void RecoveryOfDataReturnedByM2B_CONF2()
        {
            // M2B_AUX2 keeps the raw character, while the flags below become booleans through
            // Get_Bool_From_Bin_0isFalse. ELB_ORP and M2B_ORP read the same position, and
            // ORP_MeasurementEnabled later reassigns M2B_ORP.
            M2B_AUX2 = m2b_conf2?.Substring(0, 1);
            M2B_PCH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(1, 1));
            ELB_ORP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(4, 1));
            M2B_ORP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(4, 1));
            ELB_XPH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(5, 1));
            ELB_RPH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(6, 1));
            // True when either pH flag is set.
            ELB_RPH_XPH = ELB_RPH || ELB_XPH;
            ELB_ELYS = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(7, 1));
        }

        // M2B_CONF3 RESULTS
        private void RecoveryOfDataReturnedByM2B_CONF3()
        {
            const string currentMethod = nameof(RecoveryOfDataReturnedByM2B_CONF3);
            // The model string selects which set of flags is read. Each read passes two characters
            // starting at the given index.
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                M2B_CELL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(0, 2));
                M2B_CELH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(1, 2));
                M2B_LSC  = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(3, 2));
                M2B_XLC0 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(4, 2));
                M2B_XLC1 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(5, 2));
                M2B_XOEM = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(6, 2));
            }
            else
            {
                M2B_VFM1 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(6, 2));
                M2B_ELYS = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(5, 2));
                M2B_RPH  = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(4, 2));
                M2B_ORP  = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(3, 2));
                M2B_ASX1 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(2, 2));
                M2B_ASX2 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(1, 2));
                M2B_OEM  = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(0, 2));
            }
            // All thirteen flags are logged whichever branch ran, so the set that was not assigned
            // shows the values it held before.
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_CELL", M2B_CELL);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_CELH", M2B_CELH);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_LSC", M2B_LSC);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_XLC0", M2B_XLC0);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_XLC1", M2B_XLC1);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_XOEM", M2B_XOEM);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_VFM1", M2B_VFM1);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_ELYS", M2B_ELYS);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_RPH", M2B_RPH);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_ORP", M2B_ORP);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_ASX1", M2B_ASX1);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_ASX2", M2B_ASX2);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "M2B_OEM", M2B_OEM);
        }

        // PHILEO_RESULTS
        private void RecoveryOfDataReturnedByPhileo()
        {
            const string currentMethod = nameof(RecoveryOfDataReturnedByPhileo);

            #region mode_ph
            // A length of 41 is the minimum for Substring(39, 2). A shorter frame only logs "not
            // found" and leaves mode_ph unchanged.
            if (CharacteristicValue.Length >= 41)
            {
                // mode_ph is stored as the decimal text of the field's integer value.
                mode_ph = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula
                    .HexToBinary(CharacteristicValue?.Substring(39, 2))).ToString();
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    nameof(mode_ph), mode_ph);
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "mode_ph not found");
            }
            #endregion
            #region ph_c
            // A length of 44 covers Substring(42, 2). Otherwise ph_c keeps its previous value, and
            // UpdateOfThePhSetpoint then copies that older value.
            if (CharacteristicValue.Length >= 44)
            {
                ph_c = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula
                    .HexToBinary(CharacteristicValue?.Substring(42, 2)));
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    nameof(ph_c), ph_c);
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "ph_c not found");
            }
            #endregion
        }
        // USING VALUES RETRIEVED BY THE PROJECTOR 
        private void UsingValuesRetrievedByTheProjector()
        {
            // The order matters. AssignmentOfAux1Output sets Aux1ModeIsVisible and
            // ORP_MeasurementEnabled sets M2B_ORP before Number1AuxiliaryModeDisplay reads both.
            // Brightness and Speed set EL_LUM and EL_SPD before UpdateBrightnessSpeed turns them
            // into icons.
            ProjectorManagement();
            AssignmentOfAux1Output();
            LevelControlType();
            NameOfTheElectrolyser();
            NumberOfElectrolyser();
            ORP_MeasurementEnabled();
            Number1AuxiliaryModeDisplay();
            Brightness();
            Speed();
            ManagementOfTheAuxiliaryIcon();
            CheckIfIsHeater();
            UpdateBrightnessSpeed();
            UpdateOfThePhSetpoint();
        }

        private void ProjectorManagement()
        {
            // Takes two characters from index 5: "00" gives Mono and "01" gives ToggleSwitch.
            // "10", "11" and a null m2b_conf1 (a null switch value matches no case) all give
            // RCplus.
            switch (m2b_conf1?.Substring(5, 2))
            {
                case "00":
                    M2B_PRJ = Proj.Mono;
                    // The projector type is also stored on the shared ZALLAZO service so that
                    // other view models see it.
                    MainWifiController.MainPage.bindingContext.DeviceBleListVM.ServiceZALLAZO.Projector = Proj.Mono;
                    break;
                case "01":
                    M2B_PRJ = Proj.ToggleSwitch;
                    MainWifiController.MainPage.bindingContext.DeviceBleListVM.ServiceZALLAZO.Projector = Proj.ToggleSwitch;
                    break;
                default:
                    M2B_PRJ = Proj.RCplus;
                    MainWifiController.MainPage.bindingContext.DeviceBleListVM.ServiceZALLAZO.Projector = Proj.RCplus;
                    break;
            }

            MainWifiController.MainPage.bindingContext.DeviceBleListVM.Characteristic2.LightIcon = "";

            // The label is derived from the enum just chosen, so RCplus is also the label for any
            // unrecognised pair.
            switch (M2B_PRJ)
            {
                case Proj.Mono:
                    M2B_PRJ_display = "Mono";
                    break;
                case Proj.ToggleSwitch:
                    M2B_PRJ_display = "Switch";
                    break;
                default:
                    M2B_PRJ_display = "RC+";
                    break;
            }
        }

        private void AssignmentOfAux1Output()
        {
            // Takes two characters from index 1: "01" gives Treatment, "10" gives Heater and "11"
            // gives Cleaner. "00" or null gives the plain Aux1 value.
            switch (m2b_conf1?.Substring(1, 2))
            {
                case "01":
                    M2B_AX1 = Aux1.Treatment;
                    break;
                case "10":
                    M2B_AX1 = Aux1.Heater;
                    break;
                case "11":
                    M2B_AX1 = Aux1.Cleaner;
                    break;
                default:
                    M2B_AX1 = Aux1.Aux1;
                    break;
            }

            // The translator key is the lowercased enum name; for example, Aux1.Heater looks up
            // "heater".
            M2B_AX1_display = MainWifiController.Translator[M2B_AX1.ToString().ToLower()];

            // Only Treatment hides the Aux1 mode, and this visibility steers which AUX1 flag
            // Number1AuxiliaryModeDisplay selects.
            if (M2B_AX1 == Aux1.Treatment)
                Aux1ModeIsVisible = false;
            else
                Aux1ModeIsVisible = true;
        }

        private void LevelControlType()
        {
            // Reads the last two characters of m2b_conf2, the same positions read for ELB_RPH and
            // ELB_ELYS.
            switch (m2b_conf2?.Substring(6, 2))
            {
                case "01":
                    M2B_NIV = WaterLevels.Security;
                    break;
                case "10":
                    M2B_NIV = WaterLevels.Filling;
                    break;
                case "11":
                    M2B_NIV = WaterLevels.Overflow;
                    break;
                default:
                    M2B_NIV = WaterLevels.None;
                    break;
            }

            // For example, the pair "10" gives Filling, which is looked up under the key
            // "filling".
            M2B_NIV_display = MainWifiController.Translator[M2B_NIV.ToString().ToLower()];

            // The water level is hidden only when no level control is configured.
            if (M2B_NIV == WaterLevels.None)
                WaterLevelIsVisible = false;
            else
                WaterLevelIsVisible = true;
        }

        private void NameOfTheElectrolyser()
        {
            // The four checks cover each combination of the two flags; for example, XLC0 true and
            // XLC1 false gives TCELL. The flags are assigned from the frame only in the METEORXC
            // branch, which is then forced to XCELL. For other models the result follows whatever
            // values the flags already hold.
            if (M2B_XLC0 == false && M2B_XLC1 == false) ELB_XLC = ModesXlc.NoCell;
            if (M2B_XLC0 == false && M2B_XLC1 == true)  ELB_XLC = ModesXlc.ZLC;
            if (M2B_XLC0 == true  && M2B_XLC1 == false) ELB_XLC = ModesXlc.TCELL;
            if (M2B_XLC0 == true  && M2B_XLC1 == true)  ELB_XLC = ModesXlc.XCELL;

            if (ConfigurationController.ModelNumber == "METEORXC")
                ELB_XLC = ModesXlc.XCELL;
        }

        private void NumberOfElectrolyser()
        {
            // Maps the (CELL, CELH) pair to a value: (false, false) gives 60, (false, true) gives
            // 100, (true, false) gives 120 and (true, true) gives 160.
            if (M2B_CELL == false && M2B_CELH == false) ELB_CELL = 60;
            if (M2B_CELL == false && M2B_CELH == true)  ELB_CELL = 100;
            if (M2B_CELL == true  && M2B_CELH == false) ELB_CELL = 120;
            if (M2B_CELL == true  && M2B_CELH == true)  ELB_CELL = 160;
        }

        private void ORP_MeasurementEnabled()
        {
            // This runs after recovery, so its choice is the M2B_ORP value later steps see.
            // METEORXC reads the character at index 4 of m2b_conf2; other models read the
            // character at index 3 of m2b_conf3.
            if (ConfigurationController.ModelNumber == "METEORXC")
                M2B_ORP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf2?.Substring(4, 1));
            else
                M2B_ORP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(m2b_conf3?.Substring(3, 1));
        }

        private void Number1AuxiliaryModeDisplay()
        {
            const string currentMethod = nameof(Number1AuxiliaryModeDisplay);
            // All three flags are reset before choosing. The three conditions below exclude each
            // other and cover every case, so exactly one flag ends true.
            AUX1_3 = false;
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_3", AUX1_3);
            AUX1_4 = false;
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_4", AUX1_4);
            AUX1_4_REG = false;
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_4_REG", AUX1_4_REG);

            // Any output other than Treatment selects AUX1_3, whatever the ORP state.
            if (Aux1ModeIsVisible == true)
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "Aux1ModeIsVisible", Aux1ModeIsVisible);
                AUX1_3     = true;
                AUX1_4     = false;
                AUX1_4_REG = false;
            }

            // With Treatment assigned, ORP off gives AUX1_4 and ORP on gives AUX1_4_REG.
            if (!Aux1ModeIsVisible && !M2B_ORP)
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "Aux1ModeIsVisible", Aux1ModeIsVisible);
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "!!M2B_ORP", M2B_ORP);
                AUX1_3     = false;
                AUX1_4     = true;
                AUX1_4_REG = false;
            }

            if (!Aux1ModeIsVisible && M2B_ORP)
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "Aux1ModeIsVisible", Aux1ModeIsVisible);
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS",
                    "M2B_ORP", M2B_ORP);
                AUX1_3     = false;
                AUX1_4     = false;
                AUX1_4_REG = true;
            }

            // Mirrors AUX1_4_REG into Characteristic1's MF_ELYS_is_REG, so that view model follows
            // the same choice each frame.
            if(AUX1_4_REG) MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_REG = true;
            else MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_REG = false;
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_3", AUX1_3);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_4", AUX1_4);
            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "AUX1_4_REG", AUX1_4_REG);
        }

        private void Brightness()
        {
            // Two characters from index 2 of m2b_conf4 give level 0 to 3; a null m2b_conf4 falls
            // to 0.
            switch (m2b_conf4?.Substring(2, 2))
            {
                case "00":
                    EL_LUM = 0;
                    break;
                case "01":
                    EL_LUM = 1;
                    break;
                case "10":
                    EL_LUM = 2;
                    break;
                case "11":
                    EL_LUM = 3;
                    break;
                default:
                    EL_LUM = 0;
                    break;
            }
        }

        private void Speed()
        {
            // Two characters from index 0 give levels 0 to 2. "11" and null both fall to 0, the
            // same as "00".
            switch (m2b_conf4?.Substring(0, 2))
            {
                case "00":
                    EL_SPD = 0;
                    break;
                case "01":
                    EL_SPD = 1;
                    break;
                case "10":
                    EL_SPD = 2;
                    break;
                default:
                    EL_SPD = 0;
                    break;
            }
        }

        private void ManagementOfTheAuxiliaryIcon()
        {
            // Any value other than Cleaner, Heater or Treatment gets the generic "ic_aux" icon.
            switch (M2B_AX1)
            {
                case Aux1.Cleaner:
                    Aux1Icon = "ic_cleaner";
                    break;
                case Aux1.Heater:
                    Aux1Icon = "ic_thermometer";
                    break;
                case Aux1.Treatment:
                    Aux1Icon = "ic_treatment";
                    break;
                default:
                    Aux1Icon = "ic_aux";
                    break;
            }
        }

        private void CheckIfIsHeater()
        {
            // IsHeater is true only when Aux1 is assigned to Heater.
            if (M2B_AX1 == Aux1.Heater)
                IsHeater = true;
            else
                IsHeater = false;
        }

        private void UpdateBrightnessSpeed()
        {
            // Relies on Brightness and Speed having already run in this pass.
            updateBrightnessLightIcon();
            updateSpeedLightIcon();
        }

        // Update the value of the setpoint when Phileo is detected
        private void UpdateOfThePhSetpoint()
        {
            const string currentMethod = nameof(UpdateOfThePhSetpoint);

            DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "MainWifiController.PhileoDetected", MainWifiController.PhileoDetected);
            // The pH setpoint is copied only when Phileo has been detected. ph_c is cast to int
            // and written to Characteristic1.ph_set; if the frame lacked the field, the value
            // copied is whatever ph_c held before.
            if (MainWifiController.PhileoDetected == true)
            {
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", nameof(ph_c), ph_c);
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "(int)ph_c", (int)ph_c);
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_set = (int)ph_c;
                DebugController.PrintToConsole(GetType().Name, currentMethod, "INFOS", "ph_set",
                    MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_set);
            }
        }
        #endregion // Methods
    }
}
