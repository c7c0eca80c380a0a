/*
 * Decodes a characteristic value made of two-digit hex fields into the view model's mode flags,
 * schedule times and visibility flags. GetValuesFromReturn runs two phases in order. The first
 * turns each hex field into a binary string and reads bit groups from the two mode bytes as enum
 * modes and numeric indexes. The second turns those modes into true/false flags, converts the
 * schedule fields to half-hour based values and decides which time slots are shown. Every result
 * is written to inherited members that later steps read back, so the call order inside each phase
 * matters.
 */
using System;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Essentials;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// Holds no state of its own; all parsed values go into members inherited from
    /// CharacteristicDetailViewModel.
    /// </summary>
    public class Characteristic1ViewModel : CharacteristicDetailViewModel
    {
        #region Recovery of the data sent by the projector

        /// <summary>
        /// Logs the argument, then parses and applies the value. Any exception, such as Substring
        /// throwing because the value is too short, is caught, sent to App Center and logged.
        /// Members assigned before the throw keep their new values and the rest keep their previous
        /// ones.
        /// </summary>
        public void GetValuesFromReturn(string CharacteristicValue)
        {
            string methodName = nameof(GetValuesFromReturn);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(CharacteristicValue), CharacteristicValue);

            try
            {
                // Must run before the second phase, which reads only the members filled here.
                RecoveryAllDataReturnedByTheProjector();
                UsingValuesRetrievedByTheProjector();
            }
            catch (Exception exception)
            {
                AppCenterController.SendInformationToAppCenterAsync(exception);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "CATCH", "exception.Message", exception.Message);
            }
        }

        private void RecoveryAllDataReturnedByTheProjector()
        {
            // The mode-byte decoders read mode_fct1 and mode_fct2, so the raw fields have to be
            // converted first.
            RecoveryOfDataReturnedByTheProjector();
            RetrievingDataReturnedByMODE_FCT1();
            RetrievingDataReturnedByMODE_FCT2();
        }

        /// <summary>
        /// Fields start every three characters, each two hex digits followed by one separator
        /// character. The field at offset 6 is never read.
        /// </summary>
        private void RecoveryOfDataReturnedByTheProjector()
        {
            // The two mode bytes sit at offsets 0 and 3. Later steps pick bit groups out of their
            // binary strings.
            mode_fct1 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(0, 2));
            mode_fct2 = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(3, 2));

            // Schedule fields run from offset 9 to 48 in steps of 3. The last read, Substring(48,
            // 2), needs the value to be at least 50 characters long.
            p1_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(9, 2));
            p1_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(12, 2));
            p2_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(15, 2));
            p2_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(18, 2));
            p3_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(21, 2));
            p3_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(24, 2));
            prj_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(27, 2));
            prj_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(30, 2));
            ax1_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(33, 2));
            ax1_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(36, 2));
            ax2_on = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(39, 2));
            ax2_off = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(42, 2));
            prj_auto = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(45, 2));
            aux1_clc = MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(48, 2));
        }

        /// <summary>
        /// Takes characters 6–7 for filtration and 4–5 for projectors. With an eight-character
        /// binary string these are the two lowest bit pairs, so "00000110" gives index 1 for
        /// projectors and 2 for filtration.
        /// </summary>
        private void RetrievingDataReturnedByMODE_FCT1()
        {
            MF_FILT = MainWifiController.Formula.Get_4_Fct_Modes(mode_fct1?.Substring(6, 2));
            // The index is the numeric value of the same two bits, so it always lines up with the
            // enum mode read just above.
            MF_FILT_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct1?.Substring(6, 2));
            MF_PROJ = MainWifiController.Formula.Get_4_Fct_Modes(mode_fct1?.Substring(4, 2));
            MF_PROJ_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct1?.Substring(4, 2));

            // On any other model the MF_ELYS_5 and MF_ELYS_6 members are not touched and keep
            // their previous values.
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                // Reads three bits, characters 1–3, mapped through the seven-mode table. MF_ELYS_5
                // and MF_ELYS_6 both receive the same value and index.
                MF_ELYS_5 = MainWifiController.Formula.Get_7_Fct_Modes(mode_fct1?.Substring(1, 3));
                MF_ELYS_5_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct1?.Substring(1, 3));

                MF_ELYS_6 = MainWifiController.Formula.Get_7_Fct_Modes(mode_fct1?.Substring(1, 3));
                MF_ELYS_6_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct1?.Substring(1, 3));
            }
        }

        /// <summary>
        /// Reads the second mode byte the same way: characters 6–7 for AUX1, 4–5 for AUX2 and 2–3
        /// for the pH mode.
        /// </summary>
        private void RetrievingDataReturnedByMODE_FCT2()
        {
            MF_AUX1 = MainWifiController.Formula.Get_4_Fct_Modes(mode_fct2?.Substring(6, 2));
            MF_AUX1_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct2?.Substring(6, 2));
            MF_AUX2 = MainWifiController.Formula.Get_4_Fct_Modes(mode_fct2?.Substring(4, 2));
            MF_AUX2_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct2?.Substring(4, 2));
            // Uses the pH mode table instead of the four-mode function table, but the index still
            // comes from the same two bits.
            MF_RPH = MainWifiController.Formula.Get_4_pH_Modes(mode_fct2?.Substring(2, 2));
            MF_RPH_index = (int)MainWifiController.Formula.BinaryToInt(mode_fct2?.Substring(2, 2));
        }
        #endregion Recovery of the data sent by the projector

        #region Using values retrieved by the projector
        /// <summary>
        /// Order matters. The mode flags must be set before FiltrationTimeProgrammation reads
        /// Is_MF_FILT_PROG. Every TimeProgrammation method must run before
        /// FiltrationTimeTablesVisibility, which reads the p1, p2 and p3 half-hour values.
        /// </summary>
        private void UsingValuesRetrievedByTheProjector()
        {
            FiltrationOperatingMode();
            ProjectorsModeOfOperation();
            ElectrolysisOperatingMode();
            Aux1ModeOfOperation();

            ElectrolyseTimeProgrammation();
            FiltrationTimeProgrammation();
            FiltrationTimeTablesVisibility();
            LightsTimeProgrammation();
            Aux1TimeProgrammation();
            Aux2TimeProgrammation();
        }

        /// <summary>
        /// Sets two flags that are never true together. Any mode other than PROG or AUTO leaves
        /// both false.
        /// </summary>
        private void FiltrationOperatingMode()
        {
            if (MF_FILT == ModesFct.PROG)
            {
                Is_MF_FILT_PROG = true;
            }
            else
            {
                Is_MF_FILT_PROG = false;
            }

            if (MF_FILT == ModesFct.AUTO)
            {
                Is_MF_FILT_AUTO = true;
            }
            else
            {
                Is_MF_FILT_AUTO = false;
            }
        }

        /// <summary>
        /// Works the same way as the filtration flags, but for the projectors mode.
        /// </summary>
        private void ProjectorsModeOfOperation()
        {
            if (MF_PROJ == ModesFct.PROG)
            {
                Is_MF_PROJ_PROG = true;
            }
            else
            {
                Is_MF_PROJ_PROG = false;
            }

            if (MF_PROJ == ModesFct.AUTO)
            {
                Is_MF_PROJ_AUTO = true;
            }
            else
            {
                Is_MF_PROJ_AUTO = false;
            }
        }

        /// <summary>
        /// On other models the electrolysis flags are not assigned and keep their earlier values.
        /// </summary>
        private void ElectrolysisOperatingMode()
        {
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                // True when MF_ELYS_5 is OFF or REG, so it overlaps MF_ELYS_is_REG whenever the
                // mode is REG.
                MF_ELYS_is_OFF_or_REG = (MF_ELYS_5 is ModesFct.OFF) || (MF_ELYS_5 is ModesFct.OFF) || (MF_ELYS_5 is ModesFct.REG);
                MF_ELYS_is_REG = MF_ELYS_5 is ModesFct.REG;
                MF_ELYS_is_PROG = MF_ELYS_5 is ModesFct.PROG;
                MF_ELYS_is_AUTO = MF_ELYS_5 is ModesFct.AUTO;
            }
        }

        /// <summary>
        /// Works the same way as the filtration flags, but for AUX1.
        /// </summary>
        private void Aux1ModeOfOperation()
        {
            if (MF_AUX1 == ModesFct.PROG)
            {
                Is_MF_AUX1_PROG = true;
            }
            else
            {
                Is_MF_AUX1_PROG = false;
            }

            if (MF_AUX1 == ModesFct.AUTO)
            {
                Is_MF_AUX1_AUTO = true;
            }
            else
            {
                Is_MF_AUX1_AUTO = false;
            }
        }

        /// <summary>
        /// Works from the p1_on field. FiltrationTimeTablesVisibility later reads p1_on_halfhours
        /// from here as part of the first filtration slot.
        /// </summary>
        private void ElectrolyseTimeProgrammation()
        {
            string methodName = nameof(ElectrolyseTimeProgrammation);

            p1_on_halfhours = MainWifiController.Formula.BinaryToHalfHours(p1_on);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_on), p1_on);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_on_halfhours), p1_on_halfhours);
            // The cast truncates toward zero. A half-hour value of 7.5 gives 15, and 7.25 would
            // give 14.
            p1_on_fullhours = (int)(p1_on_halfhours * 2);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_on_fullhours), p1_on_fullhours);
            // The display string is built from the doubled value, not from the half-hour value.
            p1_on_fullhours_display = MainWifiController.Formula.HalfHourToDisplableTime(p1_on_fullhours);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_on_fullhours_display), p1_on_fullhours_display);
        }

        /// <summary>
        /// Converts the off time of slot 1 and the on/off times of slots 2 and 3. It also sets
        /// p2_off, p3 and p3_off visibility from whether each on time falls within 0 to 24.
        /// </summary>
        private void FiltrationTimeProgrammation()
        {
            string methodName = nameof(FiltrationTimeProgrammation);

            // p1
            p1_off_halfhours = MainWifiController.Formula.BinaryToHalfHours(p1_off);
            p1_off_fullhours = (int)(p1_off_halfhours * 2);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_off), p1_off);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_off_halfhours), p1_off_halfhours);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p1_off_fullhours), p1_off_fullhours);

            // p2
            p2_on_halfhours = MainWifiController.Formula.BinaryToHalfHours(p2_on);
            // Only values from 0 up to but not including 24 are doubled. For example 23.5 gives
            // 47, while 24, 30 or anything negative gets the fixed 48 below.
            if (p2_on_halfhours >= 0 && p2_on_halfhours < 24)
            {
                p2_on_fullhours = (int)(p2_on_halfhours * 2);
                // Depends on FiltrationOperatingMode having run first.
                // FiltrationTimeTablesVisibility, which runs later, reassigns p3_isvisible on
                // every path, so this value only shows in the log.
                p3_isvisible = Is_MF_FILT_PROG;
                p2_off_isvisible = true;
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_on), p2_on);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_on_halfhours), p2_on_halfhours);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_on_fullhours), p2_on_fullhours);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_isvisible), p3_isvisible);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_off_isvisible), p2_off_isvisible);
            }
            else
            {
                // Uses 48 for any on time outside the range, whatever the actual value was. The
                // off-time fields are hidden in that case.
                p2_on_fullhours = 48;
                p3_isvisible = false;
                p2_off_isvisible = false;
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_on_fullhours), p2_on_fullhours);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_isvisible), p3_isvisible);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_off_isvisible), p2_off_isvisible);
            }
            p2_off_halfhours = MainWifiController.Formula.BinaryToHalfHours(p2_off);
            // The off time is doubled without a range check, unlike the on time above.
            p2_off_fullhours = (int)(p2_off_halfhours * 2);

            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_off), p2_off);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_off_halfhours), p2_off_halfhours);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_off_fullhours), p2_off_fullhours);

            // p3
            p3_on_halfhours = MainWifiController.Formula.BinaryToHalfHours(p3_on);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_on), p3_on);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_on_halfhours), p3_on_halfhours);
            // Uses the same range rule as slot 2, except that no p3 flag depends on the filtration
            // mode here.
            if (p3_on_halfhours >= 0 && p3_on_halfhours < 24)
            {
                p3_on_fullhours = (int)(p3_on_halfhours * 2);
                p3_off_isvisible = true;
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_on_fullhours), p3_on_fullhours);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_off_isvisible), p3_off_isvisible);
            }
            else
            {
                p3_on_fullhours = 48;
                p3_off_isvisible = false;
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_on_fullhours), p3_on_fullhours);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_off_isvisible), p3_off_isvisible);
            }
            p3_off_halfhours = MainWifiController.Formula.BinaryToHalfHours(p3_off);
            // Like slot 2, the off time is converted whatever the on time was.
            p3_off_fullhours = (int)(p3_off_halfhours * 2);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_off_halfhours), p3_off_halfhours);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_off_fullhours), p3_off_fullhours);
        }

        /// <summary>
        /// Outside PROG mode both extra slots are hidden and the method returns early. In PROG mode
        /// slot 2 is shown when slot 1 has any non-zero time, and slot 3 is shown when slot 2 has
        /// any non-zero time.
        /// </summary>
        private void FiltrationTimeTablesVisibility()
        {
            string methodName = nameof(FiltrationTimeTablesVisibility);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "are we in programming mode?");

            if (!Is_MF_FILT_PROG)
            {
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "we are not in programming mode");

                p2_isvisible = false;
                p3_isvisible = false;

                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_isvisible), p2_isvisible);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_isvisible), p3_isvisible);
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "END");
                return;
            }

            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "we are in programming mode");
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "Is the first time slot zero ?");
            // p1_on_halfhours comes from ElectrolyseTimeProgrammation and p1_off_halfhours from
            // FiltrationTimeProgrammation.
            if (p1_off_halfhours != 0 || p1_on_halfhours != 0)
            {
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "the first time slot is not zero because : ");

                p2_isvisible = true;
            }
            else if (p1_off_halfhours == 0 || (p1_on_halfhours == 0 && p2_off_halfhours != 0 || p2_on_halfhours != 0))
            {
                // This branch is reached only when both p1 values are zero. Its condition then
                // always holds through p1_off_halfhours == 0, so p2_isvisible is false exactly
                // when slot 1 is all zero.
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "the first time slot is zero");

                p2_isvisible = false;
            }

            // For example, p2_on_halfhours 8 with p2_off_halfhours 0 shows slot 3. Only both being
            // zero hides it.
            if (p2_off_halfhours != 0 || p2_on_halfhours != 0)
            {
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "the second time slot is not zero");

                p3_isvisible = true;
            }
            else if (p2_off_halfhours == 0 || (p2_on_halfhours == 0 && p3_off_halfhours != 0 || p3_on_halfhours != 0))
            {
                // As with slot 2, this branch always runs when reached, because p2_off_halfhours
                // is zero here.
                DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "the second time slot is zero");

                p3_isvisible = false;
            }

            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p2_isvisible), p2_isvisible);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(p3_isvisible), p3_isvisible);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", "END");
        }

        /// <summary>
        /// Converts the projector on/off times the same way as the filtration slots but with no
        /// range check. The automatic value is only converted to half hours, never doubled.
        /// </summary>
        private void LightsTimeProgrammation()
        {
            string methodName = nameof(LightsTimeProgrammation);

            // prj
            prj_on_halfhours = MainWifiController.Formula.BinaryToHalfHours(prj_on);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(prj_on_halfhours), prj_on_halfhours);
            prj_on_fullhours = (int)(prj_on_halfhours * 2);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(prj_on_fullhours), prj_on_fullhours);

            // prj off
            prj_off_halfhours = MainWifiController.Formula.BinaryToHalfHours(prj_off);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(prj_off_halfhours), prj_off_halfhours);
            prj_off_fullhours = (int)(prj_off_halfhours * 2);
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(prj_off_fullhours), prj_off_fullhours);


            // prj auto
            prj_auto_halfhours = MainWifiController.Formula.BinaryToHalfHours(prj_auto);
            // prj_auto_halfhours is the only value produced for the auto field.
            DebugController.PrintToConsole(this.GetType().Name, methodName, "INFOS", nameof(prj_auto_halfhours), prj_auto_halfhours);
        }

        /// <summary>
        /// Uses BinaryToHalfHours and doubles the on/off times with a truncating cast. aux1_clc is
        /// only converted to half hours.
        /// </summary>
        private void Aux1TimeProgrammation()
        {
            // aux1_on
            ax1_on_halfhours = MainWifiController.Formula.BinaryToHalfHours(ax1_on);
            ax1_on_fullhours = (int)(ax1_on_halfhours * 2);

            // aux1_off
            ax1_off_halfhours = MainWifiController.Formula.BinaryToHalfHours(ax1_off);
            ax1_off_fullhours = (int)(ax1_off_halfhours * 2);

            // aux1_clc
            aux1_clc_halfhours = MainWifiController.Formula.BinaryToHalfHours(aux1_clc);
        }

        /// <summary>
        /// Uses BinaryToHours rather than BinaryToHalfHours for both AUX2 fields, then doubles the
        /// result with the same truncating cast.
        /// </summary>
        private void Aux2TimeProgrammation()
        {
            // aux2_on
            ax2_on_halfhours = MainWifiController.Formula.BinaryToHours(ax2_on);
            ax2_on_fullhours = (int)(ax2_on_halfhours * 2);

            // aux2_off
            ax2_off_halfhours = MainWifiController.Formula.BinaryToHours(ax2_off);
            ax2_off_fullhours = (int)(ax2_off_halfhours * 2);
        }
        #endregion
    }
}
