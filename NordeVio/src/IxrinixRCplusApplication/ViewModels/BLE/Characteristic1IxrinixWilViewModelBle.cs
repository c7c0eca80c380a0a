/*
 * Turns notifications from the first BLE characteristic into on-screen state. While the debug
 * menu's FirmwareVersion is the string "NULL", a payload is decoded as the firmware version. While
 * FirmwareTime is "NULL", it is decoded as the firmware time. Once both are filled, each payload
 * is split into power, colour, brightness and speed fields, which are kept between notifications.
 * These fields are mapped to a colour number and icon names on the Wi-Fi list's Characteristic1
 * view model. PowerLightIcon, EL_LUM and EL_SPD stay on this object. BleController.is_updating is
 * raised for the pass and lowered on the early return and after the state update.
 */
using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.Models;
using Library_Wifi_Xamarin.ViewModels;
using Library_Wifi_Xamarin.ViewModels.BLE;
using System;

namespace IxrinixRCplusApplication.ViewModels.BLE
{
    public class Characteristic1IxrinixWilViewModelBle : Characteristic1ViewModel
    {
        private string LastCharacteristicValue = "";

        /// <summary>
        /// These hold the last accepted field values as hex text with a leading zero removed. They
        /// survive between notifications, so each icon refresh works from the latest value of every
        /// field.
        /// </summary>
        private string CharacteristicColor;
        private string CharacteristicLight;
        private string CharacteristicOnOff;
        private string CharacteristicSpeed;
        private bool InitialisationDone = false;

        /// <summary>
        /// Pushes a fixed payload through the normal UpdateValues path, so the screen can be driven
        /// without a device.
        /// </summary>
        public override void DemoMode()
        {
            Characteristic = new CharacteristicZALLAZO(FormulaController.StringToByteArray("000000000000000000093B000000000C00"));
            UpdateValues();
        }
        
        public override void UpdateValues()
        {
            // The early return and the state-update branch below both clear this flag again.
            MainWifiController.BleController.is_updating = true;
            base.UpdateValues();

            if (MainWifiController.popupSecretDebugMenu.debug_show_ble_return)
            {
                MainWifiController.UserDialogs.Alert("Données reçu de charac 1 en bluetooth : " + CharacteristicValue);
            }
            // Nothing is parsed from a null or empty payload, which also keeps the fixed-offset
            // Substring calls below from running on a string that is too short.
            if (CharacteristicValue == null || CharacteristicValue == "" || LastCharacteristicValue == CharacteristicValue)
            {
                MainWifiController.BleController.is_updating = false;
                return;
            }

            // The literal "NULL" marks a firmware field not yet read. Each payload fills at most
            // one firmware field, and device state is parsed only after both are filled.
            if (MainWifiController.popupSecretDebugMenu.FirmwareVersion == "NULL")
            {
                GetFirmwareVersion(CharacteristicValue);
            }
            else if (MainWifiController.popupSecretDebugMenu.FirmwareTime == "NULL")
            {
                GetFirmwareTime(CharacteristicValue);
            }
            else
            {
                SeparateValuesFromDataSentByProjector(CharacteristicValue);
                ActualiseIcons();
                MainWifiController.BleController.is_updating = false;
            }
        }

        /// <summary>
        /// Reads two-character hex fields at offsets 0, 3, 6 and 9, so the payload needs at least
        /// 11 characters. The first and third fields become ASCII text and the second and fourth
        /// become decimal numbers. The last three are joined with no spaces, so for example a
        /// second field "0C" contributes 12.
        /// </summary>
        private void GetFirmwareVersion(string DataSentByProjector)
        {
            string Device = MainWifiController.Formula.HexToAscii(DataSentByProjector.Substring(0, 2));
            int Version = MainWifiController.Formula.HexToDec(DataSentByProjector.Substring(3, 2));
            string Version_String = MainWifiController.Formula.HexToAscii(DataSentByProjector.Substring(6, 2));
            int Version_Dec = MainWifiController.Formula.HexToDec(DataSentByProjector.Substring(9, 2));
            string FirmwareVersion = "Device : " + Device + "\n" + "Version : " + Version + Version_String + Version_Dec;
            MainWifiController.popupSecretDebugMenu.FirmwareVersion = FirmwareVersion;
        }
        /// <summary>
        /// Uses the same field layout, but only the device field is converted. Year, week and day
        /// are copied as their raw hex characters, so a year field "17" is shown as "17", not 23.
        /// </summary>
        private void GetFirmwareTime(string DataSentByProjector)
        {
            string Device = MainWifiController.Formula.HexToAscii(DataSentByProjector.Substring(0, 2));
            string Year = DataSentByProjector.Substring(3, 2);
            string Week = DataSentByProjector.Substring(6, 2);
            string Day = DataSentByProjector.Substring(9, 2);
            string FirmwareTime = "Device : " + Device + "\n" + "Time : " + Year + "/" + Week + "/" + Day;
            MainWifiController.popupSecretDebugMenu.FirmwareTime = FirmwareTime;
        }

        /// <summary>
        /// Power is at offset 0, colour at 3, brightness at 6 and speed at 9, each two hex
        /// characters. Example: "FE 03 0D 18" gives onoff "FE", colour "3", light "D" and speed
        /// "18". These later become power on, EL_LUM 1 and EL_SPD 1.
        /// </summary>
        private void SeparateValuesFromDataSentByProjector(string DataSentByProjector)
        {
            string color = DataSentByProjector.Substring(3, 2);
            string light = DataSentByProjector.Substring(6, 2);
            string onoff = DataSentByProjector.Substring(0, 2);
            string speed = DataSentByProjector.Substring(9, 2);
            color = DeleteUselessZero(color);
            light = DeleteUselessZero(light);
            onoff = DeleteUselessZero(onoff);
            speed = DeleteUselessZero(speed);

            // A field is replaced only by a non-empty value; the inequality test merely skips
            // rewriting an identical one.
            if (color != null && color != "" && color != CharacteristicColor)
            { CharacteristicColor = color; }
            if (light != null && light != "" && light != CharacteristicLight)
            { CharacteristicLight = light; }
            if (onoff != null && onoff != "" && onoff != CharacteristicOnOff)
            { CharacteristicOnOff = onoff; }
            if (speed != null && speed != "" && speed != CharacteristicSpeed)
            { CharacteristicSpeed = speed; }

            InitialisationDone = true;
        }
        private void ActualiseIcons()
        {
            ManageColorSelected();
            ManagePowerSpeedSelected();
            ManageOnOff();
        }
        /// <summary>
        /// Returns early only for an empty string. A non-zero FreezeFavoriteColor overrides the
        /// received colour; otherwise the hex colour is converted through its binary form into an
        /// integer. The result is written to the Wi-Fi list's Characteristic1, not to this
        /// instance.
        /// </summary>
        private void ManageColorSelected()
        {
            if (CharacteristicColor == "")
            { return; }

            if (MainWifiController.FreezeFavoriteColor != 0)
            {
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.color_nr = MainWifiController.FreezeFavoriteColor;
            }
            else
            {
                MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.color_nr = MainWifiController.Formula.BinaryToInt(
                    MainWifiController.Formula.HexToBinary(CharacteristicColor));
            }
        }
        /// <summary>
        /// Rewrites the stored power code in place, "FE" to "1" (on) and "FF" to "0" (off). It then
        /// acts only on a change of state: "1", "FE" or the on icon name all count as already on,
        /// and likewise for off. Because the stored code becomes "1" or "0", the next "FE" payload
        /// differs from it and is stored and rewritten again.
        /// </summary>
        private void ManageOnOff()
        {
            if (CharacteristicOnOff != null)
            {
                if (CharacteristicOnOff == "FE")
                { CharacteristicOnOff = "1"; }
                if (CharacteristicOnOff == "FF")
                { CharacteristicOnOff = "0"; }
                if (CharacteristicOnOff == "1" && PowerLightIcon != "1" && PowerLightIcon != "ic_power_switch_on" && PowerLightIcon != "FE")
                {
                    PowerLightIcon = CharacteristicOnOff;
                    MainWifiController.IconsEnabled();
                }
                else if (CharacteristicOnOff == "0" && PowerLightIcon != "0" && PowerLightIcon != "ic_power_switch_off" && PowerLightIcon != "FF")
                {
                    PowerLightIcon = CharacteristicOnOff;
                    MainWifiController.MainPage.IconsDisabled();
                }
            }
            // Runs whatever the branch above did, so IconsEnabled or IconsDisabled is called on
            // every pass.
            updatePowerLightIcon();
        }
        /// <summary>
        /// Applies the same FE/FF rewrite to PowerLightIcon. Only "0" shows the off switch and
        /// disables icons. "1" and any other value, including an icon name or null, fall to the on
        /// switch.
        /// </summary>
        private void updatePowerLightIcon()
        {
            if (PowerLightIcon == "FF")
                PowerLightIcon = "0";
            if (PowerLightIcon == "FE")
                PowerLightIcon = "1";
            switch (PowerLightIcon)
            {
                case "0":
                    MainWifiController.MainPage.IconsDisabled();
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_off";
                    break;
                case "1":
                    MainWifiController.IconsEnabled();
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_on";
                    break;
                default:
                    MainWifiController.IconsEnabled();
                    MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.PowerLightIcon = "ic_power_switch_on";
                    break;
            }
        }
        /// <summary>
        /// The letters are compared after DeleteUselessZero, so a raw "0C" matches "C". Brightness
        /// C to F gives levels 0 to 3, and speed 17 to 19 gives levels 0 to 2. Anything else,
        /// including a field never set, becomes 987, which matches no icon case, so the helpers
        /// show the menu icons. Example: "E" and "19" give EL_LUM 2 and EL_SPD 2.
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
            updateBrightnessLightIcon();
            updateSpeedLightIcon();
        }
        /// <summary>
        /// Sets one summary icon and three per-level icons; a level icon is active only when it
        /// equals EL_SPD. For EL_SPD 1 the summary is medium, Speed2 is medium, and Speed1 and
        /// Speed3 get their _disabled names. For 987 all three are disabled and the summary is the
        /// menu icon.
        /// </summary>
        private void updateSpeedLightIcon()
        {
            switch (EL_SPD.ToString())
            {
                case "0":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.SpeedLightIcon = "ic_light_speed_slow";
                    }; break;
                case "1":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.SpeedLightIcon = "ic_light_speed_medium";
                    }; break;
                case "2":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.SpeedLightIcon = "ic_light_speed_fast";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.SpeedLightIcon = "ic_light_speed_menu";
                    }; break;
            }
            switch (EL_SPD.ToString())
            {
                case "0":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed1LightIcon = "ic_light_speed_slow";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed1LightIcon = "ic_light_speed_slow_disabled";
                    }; break;
            }
            switch (EL_SPD.ToString())
            {
                case "1":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed2LightIcon = "ic_light_speed_medium";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed2LightIcon = "ic_light_speed_medium_disabled";
                    }; break;
            }
            switch (EL_SPD.ToString())
            {
                case "2":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed3LightIcon = "ic_light_speed_fast";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Speed3LightIcon = "ic_light_speed_fast_disabled";
                    }; break;
            }
        }
        /// <summary>
        /// Uses the same scheme over four levels. EL_LUM 3 makes only Brightness4LightIcon active
        /// with summary ic_brightness_high, and 987 disables all four and shows ic_brightness_menu.
        /// </summary>
        private void updateBrightnessLightIcon()
        {
            switch (EL_LUM.ToString())
            {
                case "0":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_low";
                    }; break;
                case "1":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_medium";
                    }; break;
                case "2":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_medium_high";
                    }; break;
                case "3":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_high";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.BrightnessLightIcon = "ic_brightness_menu";
                    }; break;
            }
            switch (EL_LUM.ToString())
            {
                case "0":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness1LightIcon = "ic_brightness_low";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness1LightIcon = "ic_brightness_low_disabled";
                    }; break;
            }
            switch (EL_LUM.ToString())
            {
                case "1":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness2LightIcon = "ic_brightness_medium";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness2LightIcon = "ic_brightness_medium_disabled";
                    }; break;
            }
            switch (EL_LUM.ToString())
            {
                case "2":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness3LightIcon = "ic_brightness_medium_high";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness3LightIcon = "ic_brightness_medium_high_disabled";
                    }; break;
            }
            switch (EL_LUM.ToString())
            {
                case "3":
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness4LightIcon = "ic_brightness_high";
                    }; break;
                default:
                    {
                        MainWifiController.WifiController.DeviceWifiListVM.Characteristic1.Brightness4LightIcon = "ic_brightness_high_disabled";
                    }; break;
            }
        }

        /// <summary>
        /// Callers pass the two characters cut by Substring(x, 2). A leading "0" is dropped by
        /// returning the second character, so "0D" becomes "D" and "00" becomes "0"; other input is
        /// returned unchanged.
        /// </summary>
        private string DeleteUselessZero(string number)
        {
            if (number.Substring(0, 1) == "0")
            {
                return number.Substring(1, 1);
            }
            return number;
        }
    }
}
