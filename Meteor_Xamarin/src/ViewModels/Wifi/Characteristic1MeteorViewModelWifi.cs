/*
 * Takes one text reply received over Wifi, cuts it into four 40-character blocks, puts a space
 * after every two characters in each block, and hands each spaced block to the matching
 * characteristic view model of the ZALLAZO service held by MainWifiController.BleController.
 * UpdateValues drives the work: it lets the base class handle the reply first, then goes on only
 * if MainWifiController.CheckValidCharacteristicValue accepts the reply against the last accepted
 * one. The four CharacteristicValue fields carry the blocks from GetZALLAZOCharacteristic through
 * FormatZALLAZOCharacteristic to SendZALLAZOCharacteristic, so these three must run in that order.
 * An accepted reply clears the TCP/UDP WaitingForReturn flag, and a rejected one clears the BLE
 * is_updating flag instead.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels.BLE;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Meteor_Xamarin.ViewModels.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Rg.Plugins.Popup.Services;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Meteor_Xamarin.ViewModels.Wifi
{
    /// <summary>
    /// Turns Wifi replies for characteristic 1 into updates for all four ZALLAZO characteristic
    /// view models.
    /// </summary>
    public class Characteristic1MeteorViewModelWifi: CharacteristicWifiDetailViewModel
    {
        /// <summary>
        /// Holds the last reply that passed CheckValidCharacteristicValue and is passed to that
        /// check as the comparison value on the next call.
        /// </summary>
        string LastCharacteristicValue = "";

        /// <summary>
        /// Shared between the three ZALLAZO steps: each field holds a raw 40-character slice after
        /// the Get step and its 60-character spaced form after the Format step, and keeps that
        /// value until the next full reply overwrites it.
        /// </summary>
        string CharacteristicValue1 = "";
        string CharacteristicValue2 = "";
        string CharacteristicValue3 = "";
        string CharacteristicValue4 = "";

        public Characteristic1MeteorViewModelWifi() : base()
        {
            
        }

        /// <summary>
        /// Runs once per received reply. The base handling and the optional debug alert happen
        /// before the validity check, so they run even for replies that are later rejected.
        /// </summary>
        public async override void UpdateValues(string charac)
        {
            string FunctionName = "UpdateValues";

            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "charac = " + charac);

            //Pour tests Wifi
            base.UpdateValues(charac);
            // Shows the raw reply in an alert only when the secret debug menu flag is set.
            if(MainWifiController.popupSecretDebugMenu.debug_show_wifi_return == true)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 1 en Wifi : "+ charac);
            }

            if(MainWifiController.CheckValidCharacteristicValue(charac, LastCharacteristicValue))
            {
                // Stored before the length check, so a reply shorter than 160 characters still
                // becomes the comparison value for the next call.
                LastCharacteristicValue = charac;

                // The reply must hold at least 160 characters because GetZALLAZOCharacteristic
                // reads four 40-character blocks ending at index 159. Anything beyond 160
                // characters is ignored.
                if(charac.Length < 160)
                {
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "ERROR", "charac is too short");
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "ERROR", "charac = " + charac);
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "ERROR", "charac lengh = " + charac.Length);
                }
                else
                {
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "charac = " + charac);
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "LastCharacteristicValue = " + LastCharacteristicValue);

                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "BEGIN GetZALLAZOCharacteristic");
                    GetZALLAZOCharacteristic(charac);
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "END GetZALLAZOCharacteristic");

                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "BEGIN FormatZALLAZOCharacteristic");
                    FormatZALLAZOCharacteristic();
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "END FormatZALLAZOCharacteristic");

                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "BEGIN SendZALLAZOCharacteristic");
                    SendZALLAZOCharacteristic();
                    DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "END SendZALLAZOCharacteristic");
                }
                // Reached for every accepted reply, including a short one that was only logged, so
                // the wait always ends once the check passes.
                MainWifiController.TcpUdpController.WaitingForReturn = false;
            }
            else
            {
                // The rejection path resets only the BLE flag and leaves WaitingForReturn as it
                // was.
                MainWifiController.BleController.is_updating = false;
            }
        }

        /// <summary>
        /// The pattern ".{2}" matches each pair of characters from left to right, and "$0 " writes
        /// the pair back followed by a space. For example, "A1B2C3" becomes "A1 B2 C3 " with a
        /// trailing space, and an odd-length "ABC" becomes "AB C" because the last single character
        /// has no pair. The same replacement is run twice, once for the log and once for the
        /// result, and both runs give the same text.
        /// </summary>
        string AddSpaces(string charac)
        {
            string FunctionName = "AddSpaces";

            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "before => " + charac);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "after => " + Regex.Replace(charac, ".{2}", "$0 "));

            return Regex.Replace(charac, ".{2}", "$0 ");
        }

        /// <summary>
        /// Cuts fixed slices at offsets 0, 40, 80 and 120. For example, characters 40 to 79 become
        /// block 2. Substring throws if the text is shorter than 160 characters, which is why
        /// UpdateValues checks the length before calling this.
        /// </summary>
        void GetZALLAZOCharacteristic(string charac)
        {
            string FunctionName = "GetZALLAZOCharacteristic";
            CharacteristicValue1 = charac.Substring(0, 40);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue1 = " + CharacteristicValue1);

            CharacteristicValue2 = charac.Substring(40, 40);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue2 = " + CharacteristicValue2);

            CharacteristicValue3 = charac.Substring(80, 40);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue3 = " + CharacteristicValue3);

            CharacteristicValue4 = charac.Substring(120, 40);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue4 = " + CharacteristicValue4);
        }

        /// <summary>
        /// The fields are overwritten in place, so running this twice on the same blocks would put
        /// spaces into text that already has them.
        /// </summary>
        void FormatZALLAZOCharacteristic()
        {
            string FunctionName = "FormatZALLAZOCharacteristic";
            // This must run after GetZALLAZOCharacteristic and before SendZALLAZOCharacteristic.
            // The device data views receive the spaced form, so a 40-character block arrives as 60
            // characters.
            CharacteristicValue1 = AddSpaces(CharacteristicValue1);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue1 = " + CharacteristicValue1);

            CharacteristicValue2 = AddSpaces(CharacteristicValue2);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue2 = " + CharacteristicValue2);

            CharacteristicValue3 = AddSpaces(CharacteristicValue3);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue3 = " + CharacteristicValue3);

            CharacteristicValue4 = AddSpaces(CharacteristicValue4);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue4 = " + CharacteristicValue4);
        }

        /// <summary>
        /// Sends the blocks in order 1 to 4. Each call ends with its own ServiceZALLAZO.Update, so
        /// the service sees each block as it is assigned, while later blocks still hold their
        /// values from the previous reply.
        /// </summary>
        void SendZALLAZOCharacteristic()
        {
            string FunctionName = "SendZALLAZOCharacteristic";
            SendToCharac(CharacteristicValue1, 1);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "SEND CharacteristicValue1 = " + CharacteristicValue1);

            SendToCharac(CharacteristicValue2, 2);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "SEND CharacteristicValue2 = " + CharacteristicValue2);

            SendToCharac(CharacteristicValue3, 3);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "SEND CharacteristicValue3 = " + CharacteristicValue3);

            SendToCharac(CharacteristicValue4, 4);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "SEND CharacteristicValue4 = " + CharacteristicValue4);
        }

        /// <summary>
        /// The integer picks the target characteristic view model. Within each branch, the spaced
        /// string goes to GetValuesFromReturn first, and the Characteristic object is replaced
        /// afterwards.
        /// </summary>
        void SendToCharac(string CharacteristicValue, int charac)
        {
            string FunctionName = "SendToCharac";
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "CharacteristicValue = " + CharacteristicValue);
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFOS", "charac = " + charac);

            if (charac == 1)
            {
                // Each block both updates the matching device data view and replaces its
                // Characteristic with a new CharacteristicZALLAZO built from the same spaced
                // string. Any index outside 1-4 skips both steps.
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic1.GetValuesFromReturn(CharacteristicValue);
                // The new CharacteristicZALLAZO is built from the bytes that
                // FormulaController.StringToByteArray makes out of the same spaced string that was
                // passed to GetValuesFromReturn.
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic1.Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(CharacteristicValue));
            }
            else if (charac == 2)
            {
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic2.GetValuesFromReturn(CharacteristicValue);
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic2.Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(CharacteristicValue));
            }
            else if (charac == 3)
            {
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic3.GetValuesFromReturn(CharacteristicValue);
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic3.Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(CharacteristicValue));
            }
            else if (charac == 4)
            {
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic4.GetValuesFromReturn(CharacteristicValue);
                MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.characteristicListVM.Characteristic4.Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray(CharacteristicValue));
            }

            // ServiceZALLAZO.Update runs once per block, so one full reply triggers four updates,
            // one after each block is assigned.
            DebugController.PrintToConsole(this.GetType().FullName, FunctionName, "INFO", "ServiceZALLAZO.Update() 1");
            // Runs after the if chain whatever the index is, so an index outside 1 to 4 still
            // triggers an update even though nothing was assigned.
            MainWifiController.BleController.DeviceBleListVM.ServiceZALLAZO.Update();
        }

        /// <summary>
        /// Overrides demo mode with an empty body and does not call the base version, so demo mode
        /// does nothing for this view model.
        /// </summary>
        public override void DemoMode()
        {
            
        }
    }
}
