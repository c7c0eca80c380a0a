/*
 * Decodes the Wi-Fi reply for the first characteristic. After the base update, four regular
 * expressions pick power, colour, brightness and speed codes out of the reply text. Non-empty
 * matches replace the stored fields, and the icons are refreshed. Unlike the BLE version, it
 * writes the colour to its own color_nr and keeps the raw "FE"/"FF" power code. It also updates
 * colour, brightness and speed icons only while that code is "FE".
 */
using System;
using System.Threading.Tasks;
using Library_Wifi_Xamarin.ViewModels.Wifi;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.Controllers;

namespace IxrinixRCplusApplication.ViewModels.Wifi
{
    public class Characteristic1IxrinixWilViewModelWifi : CharacteristicWifiDetailViewModel
    {
        private string CharacteristicColor;
        private string CharacteristicLight;
        private string CharacteristicOnOff;
        private string CharacteristicSpeed;
        private bool InitialisationDone;

        public override void DemoMode()
        {
            this.UpdateValues("00");
        }
        public Characteristic1IxrinixWilViewModelWifi()
        {
            CharacteristicValue = "05";
        }

        /// <summary>
        /// This method is async void, so the two-second delay at the end only holds this method;
        /// callers continue as soon as the icons are refreshed.
        /// </summary>
        public async override void UpdateValues(string charac)
        {
            MainWifiController.TcpUdpController.WaitingForReturn = false;
            base.UpdateValues(charac);

            SeparateValuesFromDataSentByProjector(CharacteristicValue);
            ActualiseIcons();
            await Task.Delay(2000);
        }

        /// <summary>
        /// Each pattern is applied to the whole reply through FastRegex. Colour is leading digits
        /// or A/B at the very start, brightness a letter C to F, power FF or FE, and speed 17, 18
        /// or 19. A null or empty match leaves the previously stored field in place.
        /// </summary>
        private void SeparateValuesFromDataSentByProjector(string DataSentByProjector)
        {
            string patternColor = @"^(\d+|A|B)";
            string patternLight = @"[CDEF]";
            string patternOff = @"(FF|FE)";
            string patternSpeed = @"(17|18|19)";

            string strColor = MainWifiController.Formula.FastRegex(patternColor, DataSentByProjector);
            string strLight = MainWifiController.Formula.FastRegex(patternLight, DataSentByProjector);
            string strOff = MainWifiController.Formula.FastRegex(patternOff, DataSentByProjector);
            string strSpeed = MainWifiController.Formula.FastRegex(patternSpeed, DataSentByProjector);

            if (strColor != null && strColor != "" && strColor != CharacteristicColor)
            { CharacteristicColor = strColor; }
            if (strLight != null && strLight != "" && strLight != CharacteristicLight)
            { CharacteristicLight = strLight; }
            if (strOff != null && strOff != "" && strOff != CharacteristicOnOff)
            { CharacteristicOnOff = strOff; }
            if (strSpeed != null && strSpeed != "" && strSpeed != CharacteristicSpeed)
            { CharacteristicSpeed = strSpeed; }

            InitialisationDone = true;
        }

        private void ActualiseIcons()
        {
            ManageColorSelected();
            ManageOnOff();
            ManagePowerSpeedSelected();
        }

        /// <summary>
        /// The stored power code stays raw here. "FE" sets PowerLightIcon to "1", and "FF" sets it
        /// to "ic_power_switch_off" unless it already reads "0". IconsEnabled or IconsDisabled runs
        /// on every such reply, and any other code only refreshes the power icon.
        /// </summary>
        private void ManageOnOff()
        {
            if (CharacteristicOnOff != null)
            {
                if (CharacteristicOnOff == "FE")
                {
                    if (PowerLightIcon != "1")
                    { PowerLightIcon = "1"; }
                    MainWifiController.IconsEnabled();
                }
                else if (CharacteristicOnOff == "FF")
                {
                    if (PowerLightIcon != "0")
                    { PowerLightIcon = "ic_power_switch_off"; }
                    MainWifiController.MainPage.IconsDisabled();
                }
            }
            updatePowerLightIcon();
        }

        /// <summary>
        /// Colour is applied only while the stored power code is "FE". A non-zero
        /// FreezeFavoriteColor takes priority over the colour in the reply.
        /// </summary>
        private void ManageColorSelected()
        {
            if (CharacteristicColor == "")
            { return; }

            if (CharacteristicOnOff == "FE")
            {
                if (MainWifiController.FreezeFavoriteColor != 0)
                {
                    color_nr = MainWifiController.FreezeFavoriteColor;
                }
                else
                {
                    color_nr = MainWifiController.Formula.BinaryToInt(MainWifiController.Formula.HexToBinary(CharacteristicColor));
                }
            }
        }

        /// <summary>
        /// Maps brightness C to F to 0 to 3 and speed 17 to 19 to 0 to 2, with 987 for anything
        /// else; "D" and "19" give EL_LUM 1 and EL_SPD 2. While the power code is not "FE", the
        /// levels still change but the icons keep their previous state.
        /// </summary>
        private void ManagePowerSpeedSelected()
        {
            switch (CharacteristicLight)
            {
                case "C":
                    EL_LUM = 0;
                    break;
                case "D":
                    EL_LUM = 1;
                    break;
                case "E":
                    EL_LUM = 2;
                    break;
                case "F":
                    EL_LUM = 3;
                    break;
                default:
                    EL_LUM = 987;
                    break;
            }
            switch (CharacteristicSpeed)
            {
                case "17":
                    EL_SPD = 0;
                    break;
                case "18":
                    EL_SPD = 1;
                    break;
                case "19":
                    EL_SPD = 2;
                    break;
                default:
                    EL_SPD = 987;
                    break;
            }
            if (CharacteristicOnOff == "FE")
            {
                updateBrightnessLightIcon();
                updateSpeedLightIcon();
            }
        }
    }
}
