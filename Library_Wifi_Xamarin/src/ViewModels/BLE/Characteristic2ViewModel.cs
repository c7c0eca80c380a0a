/*
 * Decodes a hex status frame into flag and measurement fields inherited from
 * CharacteristicDetailViewModel, then turns those fields into display strings, icon names and
 * visibility flags. GetValuesFromReturn is the only public entry: it runs a decode stage that cuts
 * two-character hex fields out of CharacteristicValue and splits the status bytes into bit
 * strings, then a display stage that reads only what the decode stage wrote. Many steps branch on
 * whether ConfigurationController.ModelNumber equals "METEORXC", and several later steps overwrite
 * flags that earlier ones set, so the call order in both stages matters. An exception stops all
 * remaining steps and is logged and reported rather than rethrown.
 */
using Library_Wifi_Xamarin.Controllers;
using System;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// Holds no decoding state of its own beyond color_n; every other field it writes belongs to
    /// the base view model, so values not assigned during a call keep whatever they held before.
    /// </summary>
    public class Characteristic2ViewModel : CharacteristicDetailViewModel
    {
        /// <summary>
        /// Raw numeric value of the byte at offset 54, written during decoding and read only by
        /// DisplaysTheSelectedColor.
        /// </summary>
        private double color_n;

        /// <summary>
        /// The argument is only logged; decoding reads the inherited CharacteristicValue member, so
        /// that member must already hold the frame when this is called. A frame shorter than 56
        /// characters makes a Substring call throw, and the catch below then leaves fields decoded
        /// before the failure updated and all later ones unchanged.
        /// </summary>
        public void GetValuesFromReturn(string CharacteristicValue)
        {
            string name = "GetValuesFromReturn";

            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "CharacteristicValue", CharacteristicValue);

            try
            {
                // Decoding must finish before the display steps run, because every display step
                // reads fields set here.
                RecoveryAllDataReturnedByTheProjector();
                UsingValuesRetrievedByTheProjector();

            }
            catch (Exception ex)
            {
                // The exception is reported and logged but not rethrown, so the caller never
                // learns that the frame was rejected.
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(GetType().Name, name, "CATCH", "ex", ex.Message);
            }
        }

        /// <summary>
        /// The raw fields have to be cut out first, because each ETAT, ERRORS and ALARMS step
        /// splits a bit string produced by that first call. ETAT1 runs after ETAT, so for METEORXC
        /// its EC_ELYS value replaces the one ETAT decoded.
        /// </summary>
        private void RecoveryAllDataReturnedByTheProjector()
        {
            RecoveryOfDataReturnedByTheProjector();
            RetrievingDataReturnedByETAT_M2B();
            RetrievingDataReturnedByETAT1_M2B();
            RetrievingDataReturnedByETAT2_M2B();
            RetrievingDataReturnedByETAT3_M2B();
            RetrievingDataReturnedByERRORS();
            RetrievingDataReturnedByALARMS();
        }

        /// <summary>
        /// Hex fields sit every three characters, so offset 3*n picks the two-character byte n:
        /// offset 0 is byte 0, 15 is byte 5 and 54 is byte 18. Status bytes stay as bit strings for
        /// the bit steps, while measurements are converted to numbers.
        /// </summary>
        private void RecoveryOfDataReturnedByTheProjector()
        {
            string name = "RecoveryOfDataReturnedByTheProjector";

            // Both set-point fields come from byte 0; if that byte converts to 56,
            // set_temp_half_degrees is 56 and set_temp_degrees is 28.0.
            set_temp_half_degrees = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(0, 2)));
            set_temp_degrees = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(0, 2))) / 2.0;
            // ely_off is taken from byte 2 and ely_on from byte 1; ElectrolyseTimeProgrammation
            // turns both into hours.
            ely_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(6, 2));
            ely_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(3, 2));
            etat_m2b = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(15, 2));
            etat1_m2b = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(18, 2));
            etat2_m2b = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(21, 2));
            etat3_m2b = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(24, 2));
            errors = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(27, 2));
            alarms = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(30, 2));
            // Divided by 2.0, so a byte converting to 51 gives water_temp 25.5, which
            // TemperatureMeasurementError later formats.
            water_temp = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(33, 2))) / 2.0;
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp", water_temp);
            // For METEORXC the raw byte is scaled and later rounded, so 245 gives about 12.0; for
            // any other model v_iprod stays the raw integer.
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                v_iprod = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(36, 2))) / 20.41666667;
            }
            else
            {
                v_iprod = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(36, 2)));
            }
            filt_clc = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(45, 2)));
            level = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(51, 2)));
            power_clc = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(51, 2)));
            color_n = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(54, 2)));
        }

        /// <summary>
        /// Reads bit-string characters 7, 6, 5, 4, 3 and 1; characters 2 and 0 are not used by this
        /// step.
        /// </summary>
        private void RetrievingDataReturnedByETAT_M2B()
        {
            EC_FILT = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(7, 1));
            EC_PROJ = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(6, 1));
            EC_ELYS = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(5, 1));
            DebugController.PrintToConsole(GetType().Name, "RetrievingDataReturnedByETAT_M2B", "INFOS", "EC_ELYS", EC_ELYS);
            EC_AUX1 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(4, 1));
            EC_AUX2 = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(3, 1));
            EC_COUV = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat_m2b?.Substring(1, 1));
        }

        /// <summary>
        /// Only METEORXC frames are decoded here; for other models EC_IPF, EC_MFF and EC_EVR are
        /// read from etat1_m2b later, in
        /// ForbiddenPumpFiltrationAndForcedFlowFiltrationAndFillingValve.
        /// </summary>
        private void RetrievingDataReturnedByETAT1_M2B()
        {
            string name = "RetrievingDataReturnedByETAT1_M2B";

            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                EC_PROD = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(7, 1));

                EC_POLAR = MainWifiController.Formula.Get_Polar_From_Bin_0isPlus(etat1_m2b?.Substring(6, 1));

                EC_IPF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(5, 1));

                EC_CALOX = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(4, 1));

                EC_PWAIT = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(3, 1));

                // This value overwrites the EC_ELYS read from etat_m2b, and it is the one
                // ManagementOfTheOnOffIconOfTheElectrolysisBlock uses.
                EC_ELYS = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(2, 1));
                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "EC_ELYS", EC_ELYS);

                EC_ILOW = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(1, 1));

                EC_IHIGH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(0, 1));

                EC_IPF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(5, 1));

                EC_MFF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(4, 1));

                EC_EVR = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(0, 1));
            }
        }

        /// <summary>
        /// Only characters 3 down to 0 are read; DisplayOfTheReasonForTheForcedMarch gives these
        /// four flags a fixed priority.
        /// </summary>
        private void RetrievingDataReturnedByETAT2_M2B()
        {
            EC_MFD = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat2_m2b?.Substring(3, 1));

            EC_MFTM = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat2_m2b?.Substring(2, 1));

            EC_MFCH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat2_m2b?.Substring(1, 1));

            EC_MFG = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat2_m2b?.Substring(0, 1));
        }

        /// <summary>
        /// Sets eight flags from characters 7 down to 0. EC_IPS and EC_VFF are later copied into
        /// EC_IPF and EC_DPH.
        /// </summary>
        private void RetrievingDataReturnedByETAT3_M2B()
        {
            EC_CALB = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(7, 1));

            EC_RAZ = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(6, 1));

            EC_FICA = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(5, 1));

            EC_VFF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(4, 1));

            EC_NCF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(3, 1));

            EC_IPS = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(2, 1));

            EC_TIRC = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(1, 1));

            EC_TEST = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat3_m2b?.Substring(0, 1));
        }

        /// <summary>
        /// The two model families place flags differently, and only ERR_TEMP is read from the same
        /// character (2) in both. Flags that a branch does not assign, such as W_NOCAL and ERR_CAL
        /// for METEORXC, keep their earlier values.
        /// </summary>
        private void RetrievingDataReturnedByERRORS()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                ERR_DPH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(7, 1));

                ERR_PHOX = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(6, 1));

                ERR_CELL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(5, 1));

                ERR_CALX = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(4, 1));

                ERR_FILT = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(3, 1));

                ERR_TEMP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(2, 1));

                ERR_TEST = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(1, 1));
            }
            else
            {
                W_NOCAL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(7, 1));

                ERR_CAL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(5, 1));

                ERR_TEMP = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(2, 1));

                ERR_LINK = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(errors?.Substring(1, 1));
            }
        }

        /// <summary>
        /// No model check is made here, so several bit positions feed more than one flag; for
        /// example, character 4 sets both W_IPHI and W_ILOW. Character 0 is read only for W_NHIGH.
        /// </summary>
        private void RetrievingDataReturnedByALARMS()
        {
            W_TMIN = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(7, 1));

            W_GEL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(6, 1));

            W_MFF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(5, 1));

            W_IPHI = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(4, 1));

            W_IPLO = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(3, 1));

            W_PHLO = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(2, 1));

            W_PHHI = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(1, 1));

            W_TMIN = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(7, 1));
            W_GEL = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(6, 1));
            W_ILOW = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(4, 1));
            W_IHIGH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(3, 1));

            W_NSECU = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(2, 1));

            W_EVRO = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(1, 1));

            W_NHIGH = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(alarms?.Substring(0, 1));
        }

        /// <summary>
        /// Display steps read only decoded fields, and their order matters. StopSecurityLackOfWater
        /// must follow the step that re-decodes EC_IPF, and CalibrationError must run before the
        /// two filtration checks that read ERR_CAL.
        /// </summary>
        private void UsingValuesRetrievedByTheProjector()
        {
            ElectrolyseTimeProgrammation();

            CurrentProductionOfElectrolysis();

            ManagementOfTheOnOffIconOfTheElectrolysisBlock();

            PolarityManagementOfElectrolysis();

            ForbiddenPumpFiltrationAndForcedFlowFiltrationAndFillingValve();

            DisplayOfTheReasonForTheForcedMarch();

            StopSecurityLackOfWater();

            ForcedFiltrationSpeed();

            CalibrationError();

            TemperatureMeasurementError();

            DisplaysTheSelectedColor();

            ManagementOfTheLightingButtonOfTheLights();

            TemperatureMeasurementErrorImage();

            FillTimeExceeded();

            CheckIfIsActiveFiltration();

            CheckIfIsVisibleModesFiltration();
        }

        /// <summary>
        /// The int casts truncate, so on-hours of 8.5 and off-hours of 20.0 become 8 and 20, giving
        /// el_prog 12. An off time earlier than the on time gives a negative el_prog.
        /// </summary>
        private void ElectrolyseTimeProgrammation()
        {
            string name = "ElectrolyseTimeProgrammation";

            ely_on_halfhours = MainWifiController.Formula.BinaryToHours(ely_on);
            ely_on_fullhours = (int)ely_on_halfhours;
            ely_off_halfhours = MainWifiController.Formula.BinaryToHours(ely_off);
            ely_off_fullhours = (int)ely_off_halfhours;
            el_prog = ely_off_fullhours - ely_on_fullhours;

            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_on", ely_on);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_on_halfhours", ely_on_halfhours);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_on_fullhours", ely_on_fullhours);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_off", ely_off);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_off_halfhours", ely_off_halfhours);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "ely_off_fullhours", ely_off_fullhours);
            DebugController.PrintToConsole(GetType().Name, name, "INFOS", "el_prog", el_prog);

            // Runs only after all hour fields have been set, so GetElyAutoOff on the
            // Characteristic2 held by DeviceBleListVM can use the new values.
            MainWifiController.BleController.DeviceBleListVM.Characteristic2.GetElyAutoOff();
        }

        /// <summary>
        /// Math.Round with one digit uses banker's rounding by default, so an exact midpoint such
        /// as 12.25 becomes 12.2, not 12.3.
        /// </summary>
        private void CurrentProductionOfElectrolysis()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                v_iprod = Math.Round(v_iprod, 1);
            }
        }

        /// <summary>
        /// Other models leave IsActiveElectrolyse unchanged. For METEORXC it follows the EC_ELYS
        /// bit from etat1_m2b.
        /// </summary>
        private void ManagementOfTheOnOffIconOfTheElectrolysisBlock()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                if (EC_ELYS)
                {
                    IsActiveElectrolyse = "ic_dot_green";
                }
                else
                {
                    IsActiveElectrolyse = "ic_dot_black";
                }
            }
        }

        /// <summary>
        /// Any EC_POLAR value other than Plus or Minus shows an empty label; other models leave
        /// EC_POLAR_label unchanged.
        /// </summary>
        private void PolarityManagementOfElectrolysis()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                switch (EC_POLAR)
                {
                    case Polar.Plus:
                        EC_POLAR_label = "P+";
                        break;
                    case Polar.Minus:
                        EC_POLAR_label = "P-";
                        break;
                    default:
                        EC_POLAR_label = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Non-METEORXC models decode these three etat1_m2b bits here instead of in
        /// RetrievingDataReturnedByETAT1_M2B. EC_MFF can be true only while EC_IPF is false,
        /// because a set EC_IPF forces it to false.
        /// </summary>
        private void ForbiddenPumpFiltrationAndForcedFlowFiltrationAndFillingValve()
        {
            if (ConfigurationController.ModelNumber != "METEORXC")
            {
                EC_IPF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(5, 1));
                if (!EC_IPF)
                {
                    EC_MFF = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(4, 1));
                }
                else
                {
                    EC_MFF = false;
                }
                EC_EVR = MainWifiController.Formula.Get_Bool_From_Bin_0isFalse(etat1_m2b?.Substring(0, 1));
            }
        }

        /// <summary>
        /// The first set flag wins. For example, if both EC_MFTM and EC_MFG are set, the mintemp
        /// text is shown; with none set, the reason is empty.
        /// </summary>
        private void DisplayOfTheReasonForTheForcedMarch()
        {
            if (EC_MFD)
            {
                ForcedMarchReason = MainWifiController.Translator["ec_mfd_overflow"];
            }
            else if (EC_MFTM)
            {
                ForcedMarchReason = MainWifiController.Translator["ec_mfd_mintemp"];
            }
            else if (EC_MFCH)
            {
                ForcedMarchReason = MainWifiController.Translator["ec_mfd_heating"];
            }
            else if (EC_MFG)
            {
                ForcedMarchReason = MainWifiController.Translator["ec_mfd_freezeprotect"];
            }
            else
            {
                ForcedMarchReason = "";
            }
        }

        /// <summary>
        /// This only ever sets EC_IPF to true, and only after the re-decode above, so a set EC_IPS
        /// cannot be undone in the same call.
        /// </summary>
        private void StopSecurityLackOfWater()
        {
            if (EC_IPS)
            {
                EC_IPF = EC_IPS;
            }
        }

        /// <summary>
        /// EC_DPH is only set to true here and is never cleared in this class, so it stays true in
        /// later calls unless something else resets it.
        /// </summary>
        private void ForcedFiltrationSpeed()
        {
            if (EC_VFF)
            {
                EC_DPH = EC_VFF;
            }
        }

        /// <summary>
        /// ERRORS never assigns ERR_CAL for METEORXC, so it is cleared here to keep the filtration
        /// alert and mode visibility from using a stale value.
        /// </summary>
        private void CalibrationError()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                ERR_CAL = false;
            }
        }

        /// <summary>
        /// With no error, 25.5 gives "25.5°C" and, through x*1.8+32, about 77.9°F. The number text
        /// follows double-to-string formatting. With ERR_TEMP set, all three strings become the
        /// same translated alert.
        /// </summary>
        private void TemperatureMeasurementError()
        {
            string name = "TemperatureMeasurementError";

            if (ERR_TEMP)
            {
                water_temp_celcius = MainWifiController.Translator["alert_err_temp"];
                water_temp_fahrenheit = MainWifiController.Translator["alert_err_temp"];
                water_temp_celcius_fahrenheit = MainWifiController.Translator["alert_err_temp"];

                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_celcius", water_temp_celcius);
                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_fahrenheit", water_temp_fahrenheit);
                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_celcius_fahrenheit", water_temp_celcius_fahrenheit);
            }
            else
            {
                water_temp_celcius = water_temp + "°C";
                water_temp_fahrenheit = ((water_temp * 1.8) + 32) + "°F";
                water_temp_celcius_fahrenheit = water_temp + "°C / " + ((water_temp * 1.8) + 32) + "°F";

                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_celcius", water_temp_celcius);
                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_fahrenheit", water_temp_fahrenheit);
                DebugController.PrintToConsole(GetType().Name, name, "INFOS", "water_temp_celcius_fahrenheit", water_temp_celcius_fahrenheit);
            }

            // The same three strings are copied to the Characteristic1 view model, so both show
            // the same temperature text.
            MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_celcius = water_temp_celcius;
            MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_fahrenheit = water_temp_fahrenheit;
            MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_celcius_fahrenheit = water_temp_celcius_fahrenheit;
        }

        /// <summary>
        /// The numeric color value is exposed both as color_nr and as its string form in LightIcon;
        /// a value of 3 gives "3".
        /// </summary>
        private void DisplaysTheSelectedColor()
        {
            color_nr = color_n;
            LightIcon = color_n.ToString();
        }

        private void ManagementOfTheLightingButtonOfTheLights()
        {
            if (EC_PROJ)
            {
                PowerLightIcon = "ic_power_switch_on";
            }
            else
            {
                PowerLightIcon = "ic_power_switch_off";
            }
        }

        /// <summary>
        /// The first set flag wins: ERR_TEMP shows the alert dot, then W_GEL the snowflake, then
        /// W_TMIN the info icon, and otherwise no icon.
        /// </summary>
        private void TemperatureMeasurementErrorImage()
        {
            if (ERR_TEMP)
            {
                IsActiveTemperature = "ic_dot_alert";
            }
            else if (W_GEL)
            {
                IsActiveTemperature = "ic_snowflake";
            }
            else if (W_TMIN)
            {
                IsActiveTemperature = "ic_info";
            }
            else
            {
                IsActiveTemperature = "";
            }
        }

        private void FillTimeExceeded()
        {
            if (W_EVRO)
            {
                IsActiveWaterLevel = "ic_dot_alert";
            }
            else
            {
                IsActiveWaterLevel = "";
            }
        }

        /// <summary>
        /// Any calibration or current warning shows the alert dot in place of the on/off dot. For
        /// METEORXC, ERR_CAL is always false here, and W_NOCAL keeps its earlier value.
        /// </summary>
        private void CheckIfIsActiveFiltration()
        {
            if (W_NOCAL || ERR_CAL || W_ILOW || W_IHIGH)
            {
                IsActiveFiltration = "ic_dot_alert";
            }
            else
            {
                if (EC_FILT)
                {
                    IsActiveFiltration = "ic_dot_green";
                }
                else
                {
                    IsActiveFiltration = "ic_dot_black";
                }
            }
        }

        /// <summary>
        /// Filtration modes are hidden only for W_NOCAL or ERR_CAL. The current warnings W_ILOW and
        /// W_IHIGH change the icon but not this visibility.
        /// </summary>
        private void CheckIfIsVisibleModesFiltration()
        {
            if (W_NOCAL || ERR_CAL)
            {
                IsVisibleModesFiltration = false;
            }
            else
            {
                IsVisibleModesFiltration = true;
            }
        }

    }
}
