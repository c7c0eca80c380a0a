/*
 * Decodes a text value read from a BLE characteristic into this view model's fields, then passes
 * some of them on to the shared Characteristic1 view model. The value holds two-character hex
 * fields placed three characters apart. GetValuesFromReturn always runs two phases in a fixed
 * order. First it parses the projector fields, then the optional trailing fields that set
 * MainWifiController.PhileoDetected. Then it uses the results: it copies pH/ORP values, builds the
 * production time text and, on METEORXC, scales prod_clc. The use phase reads the flag and fields
 * that the parse phase has just written, and some field offsets depend on
 * ConfigurationController.ModelNumber.
 */
using Library_Wifi_Xamarin.Controllers;
using System;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    /// <summary>
    /// None of the fields written here are declared in this class; prod_clc, phox_r, ph_r, etat,
    /// erreur, elec_actual_time and CharacteristicValue come from CharacteristicDetailViewModel.
    /// </summary>
    public class Characteristic3ViewModel : CharacteristicDetailViewModel
    {
        /// <summary>
        /// Permet la lecture des valeurs retourné par le projecteur
        /// </summary>
        public void GetValuesFromReturn(string CharacteristicValue)
        {
            // The parsing methods read the inherited CharacteristicValue member; the parameter of
            // the same name is only written to the log here.
            string TAG = "GetValuesFromReturn";
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "GetValuesFromReturn BEGIN");
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "CharacteristicValue", CharacteristicValue);

            // A too-short or null CharacteristicValue throws inside this block and stops all later
            // steps. Fields parsed before the failure keep their new values, and the use phase
            // does not run.
            try
            {
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryAllDataReturnedByTheProjector", "BEGIN");
                RecoveryAllDataReturnedByTheProjector();
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryAllDataReturnedByTheProjector", "END");

                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "UsingValuesRetrievedByTheProjector", "BEGIN");
                UsingValuesRetrievedByTheProjector();
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "UsingValuesRetrievedByTheProjector", "END");
            }
            catch (Exception ex)
            {
                // The report task is discarded and not awaited, so logging continues at once and
                // an error while sending is not observed here.
                _ = AppCenterController.SendInformationToAppCenterAsync(ex);
                DebugController.PrintToConsole(GetType().Name, TAG, "CATCH", "exception", ex);
            }
        }

        #region ==Méthodes privées==

        #region ==Récupération de tous les paramètres==
        /// <summary>
        /// The projector fields are parsed before the optional trailing fields, which only add
        /// ph_r, etat and erreur and the PhileoDetected flag.
        /// </summary>
        private void RecoveryAllDataReturnedByTheProjector()
        {
            string TAG = "RecoveryAllDataReturnedByTheProjector";
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryOfDataReturnedByTheProjector", "BEGIN");
            RecoveryOfDataReturnedByTheProjector();
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryOfDataReturnedByTheProjector", "END");

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryOfDataReturnedByPhileo", "BEGIN");
            RecoveryOfDataReturnedByPhileo();
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "RecoveryOfDataReturnedByPhileo", "END");
        }

        /// <summary>
        /// Permet la récupération des données en provenance du projecteur
        /// </summary>
        private void RecoveryOfDataReturnedByTheProjector()
        {
            string TAG = "RecoveryOfDataReturnedByTheProjector";
            // Field k starts at offset 3k, so offsets 0, 3, 6 and 9 are fields 0 to 3 and the
            // character between fields is skipped. Each two-character field goes through
            // HexToBinary and then BinaryToInt. This method checks no length, so a value too short
            // for any offset makes Substring throw.
            prod_clc = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(0, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "prod_clc", prod_clc);

            x_power = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(3, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "x_power", x_power);

            n_prod = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(6, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "n_prod", n_prod);

            el_sel = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(9, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "el_sel", el_sel);


            #region ==Modèle METEOR 2==
            // On METEOR2 phox_r is field 13 at offset 39, so the value needs at least 41
            // characters. For any model other than these two, phox_r keeps whatever it held
            // before.
            if (ConfigurationController.ModelNumber == "METEOR2")
            {
                phox_r = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(39, 2)));
            }
            #endregion

            #region ==Modèle METEOR XC==
            // On METEORXC phox_r is field 4 at offset 12, so this model uses a different layout
            // for the ORP reading.
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                phox_r = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(12, 2)));
            }
            #endregion

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "phox_r", phox_r);

            // phox_ema, prod_24h and cnt_p_min sit at the same offsets (15, 18, 21) on every
            // model.
            phox_ema = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(15, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "phox_ema", phox_ema);

            prod_24h = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(18, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "prod_24h", prod_24h);

            cnt_p_min = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(21, 2)));
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "cnt_p_min", cnt_p_min);

            #region ==Modèle METEOR 2==
            // phox_set is field 12 (offset 36) on METEOR2 but field 8 (offset 24) on METEORXC.
            // Other models leave it unchanged.
            if (ConfigurationController.ModelNumber == "METEOR2")
            {
                phox_set = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(36, 2)));
            }
            #endregion

            #region ==Modèle METEOR XC==
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                phox_set = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(24, 2)));
            }
            #endregion

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "phox_set", phox_set);
        }

        /// <summary>
        /// Permet la récupération des données en provenance du phileo
        /// </summary>
        private void RecoveryOfDataReturnedByPhileo()
        {
            string TAG = "RecoveryOfDataReturnedByPhileo";

            #region ==ph_r==
            // Each trailing field is read only if the string reaches its end: 44 is offset 42 plus
            // two characters. This stops Substring from throwing when the optional fields are
            // absent.
            if (CharacteristicValue.Length >= 44)
            {
                ph_r = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(42, 2)));
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ph_r", ph_r);

                // Each of the three checks overwrites PhileoDetected, so its final value reflects
                // only the last one. With 47 characters, ph_r and etat are read but the flag ends
                // false.
                MainWifiController.PhileoDetected = true;
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ph_r not found");

                MainWifiController.PhileoDetected = false;
            }
            #endregion

            #region ==etat==
            // Check for field 15 (offset 45): 45 + 2 = 47. A shorter value leaves etat at its
            // earlier value.
            if (CharacteristicValue.Length >= 47)
            {
                etat = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(45, 2)));
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "etat", etat);

                MainWifiController.PhileoDetected = true;
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "etat not found");

                MainWifiController.PhileoDetected = false;
            }
            #endregion

            #region ==erreur==
            // Check for field 16 (offset 48): 48 + 2 = 50. This last check decides the
            // PhileoDetected value that PH_ORP_Management then reads.
            if (CharacteristicValue.Length >= 50)
            {
                erreur = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicValue?.Substring(48, 2)));
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "erreur", erreur);

                MainWifiController.PhileoDetected = true;
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "erreur not found");

                MainWifiController.PhileoDetected = false;
            }
            #endregion
        }
        #endregion

        #region ==Utilisation des paramètres==
        /// <summary>
        /// Must run after the parse phase: PH_ORP_Management reads PhileoDetected, and the duration
        /// steps read prod_24h, cnt_p_min and prod_clc as just parsed.
        /// </summary>
        private void UsingValuesRetrievedByTheProjector()
        {
            string TAG = "UsingValuesRetrievedByTheProjector";

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "PH_ORP_Management", "BEGIN");
            PH_ORP_Management();
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "PH_ORP_Management", "END");

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "CurrentDurationOfElectrolysis", "BEGIN");
            CurrentDurationOfElectrolysis();
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "CurrentDurationOfElectrolysis", "END");

            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ExpectedDurationOfElectrolysis", "BEGIN");
            ExpectedDurationOfElectrolysis();
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ExpectedDurationOfElectrolysis", "END");
        }

        /// <summary>
        /// Gestion du PH et de l'orp
        /// </summary>
        private void PH_ORP_Management()
        {
            string TAG = "PH_ORP_Management";

            #region ==Modèle METEOR 2==
            // On METEOR2 the pH and both ORP values are copied only when the flag is set, so
            // without it Characteristic1 keeps its previous ORP values too.
            if (ConfigurationController.ModelNumber == "METEOR2" && MainWifiController.PhileoDetected)
            {
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_r = (int)ph_r;
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_set = (int)phox_set;
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_r = (int)phox_r;
            }
            #endregion

            #region ==Modèle METEOR XC==
            // On METEORXC the ORP values are copied every time, while ph_r waits for the flag in
            // the next block.
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_set = (int)phox_set;
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_r = (int)phox_r;
            }

            if (ConfigurationController.ModelNumber == "METEORXC" && MainWifiController.PhileoDetected)
            {
                MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_r = (int)ph_r;
            }
            #endregion

            // These logs read back from Characteristic1, so they show what it holds after the
            // copy, including ph_set, which this method never writes.
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "phox_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_r);
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ph_set", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_set);
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "ph_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_r);
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "orp_set", MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_set);
            DebugController.PrintToConsole(GetType().Name, TAG, "INFOS", "orp_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_r);
        }

        /// <summary>
        /// Cette méthode permet de déterminer la duré actuelle de l'élsctrolyse
        /// </summary>
        private void CurrentDurationOfElectrolysis()
        {
            // Calls GetElyAutoOff on the Characteristic3 held by DeviceBleListVM before the time
            // text is rebuilt.
            MainWifiController.BleController.DeviceBleListVM.Characteristic3.GetElyAutoOff();

            // The "00" format pads each part to at least two digits: prod_24h 5 and cnt_p_min 7
            // give "05:07".
            elec_actual_time = $"{prod_24h:00}" + ":" + $"{cnt_p_min:00}";
        }

        /// <summary>
        /// Cette méthode permet de déterminer la durée d'électrolyse souhaité
        /// </summary>
        private void ExpectedDurationOfElectrolysis()
        {
            #region ==Modèle METEOR XC==
            if (ConfigurationController.ModelNumber == "METEORXC")
            {
                // prod_clc is parsed again for each message before this runs, so it is halved once
                // per message: a parsed 80 becomes 40. Other models keep the raw value.
                prod_clc /= 2d;
            }
            #endregion
        }
        #endregion

        #endregion
    }
}
