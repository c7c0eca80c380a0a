/*
 * Process-wide static settings for the connected device. The Hardware value picks the display
 * title and the private service UUID. Fixed getters return standard Bluetooth SIG and vendor UUID
 * strings. GetProperties and SetProperties read and write the app's persisted property store.
 * Version, display number and Hardware are plain static properties that stay at their defaults
 * until something assigns them.
 */
using System;
using Xamarin.Forms;

namespace Library_BLE_Xamarin.Controllers
{
    public static class ConfigurationController
    {
        public static double FirmwareVersion { get; set; }

        public static String HardwareVersion { get; set; }

        public static double SoftwareVersion { get; set; }

        public static String DisplayNumber { get; set; }

        /// <summary>
        /// Maps the current Hardware value to a display name, for example Hardwares.XC gives "XC".
        /// Any value not listed gives an empty string.
        /// </summary>
        public static string DeviceTitle
        {
            get
            {
                switch(Hardware)
                {
                    case Hardwares.Meteor:
                        return("Meteor");
                    case Hardwares.IxrinixRCplus:
                        return("Ixrinix RC+");
                    case Hardwares.XC:
                        return("XC");
                    case Hardwares.Orpheo:
                        return("Orpheo");
                    case Hardwares.ControlBrite:
                        return("Control Brite");
                    case Hardwares.Elysa:
                        return("Elysa");
                    case Hardwares.IxrinixRcPlusWifi:
                        return("Ixrinix RC+ Wifi");
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// DeviceTitle and ZALLAZO_PRIVATE_SERVICE read this on every get, so it must be set before
        /// either is used.
        /// </summary>
        public static Hardwares Hardware { get; set; }

        public static bool UseMesures { get; set; } = false;
        /// <summary>
        /// Captured once when the class is first initialized, as the lowercase two-letter culture
        /// code, for example "fr". Later culture changes are not picked up. TranslatorController
        /// builds its resource name from it.
        /// </summary>
        public static string lang = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();

        /// <summary>
        /// Ixrinix RC+ and Control Brite share the same service UUID; Elysa and unknown models give an
        /// empty string.
        /// </summary>
        public static string ZALLAZO_PRIVATE_SERVICE
        {
            // An empty return means there is no private service UUID to look up for that model.
            get
            {
                switch(Hardware)
                {
                    case Hardwares.Meteor:
                        return("e5b2805f-0127-4c84-aac3-10758a184aff");
                    case Hardwares.IxrinixRCplus:
                        return("00110e80-5731-11e5-889e-0002a5d5c51b");
                    case Hardwares.XC:
                        return("667ba313-cefc-4c6e-8f4c-186497f02660");
                    case Hardwares.Orpheo:
                        return("15c17657-b967-494f-82d5-0fef2170c74d");
                    case Hardwares.ControlBrite:
                        return("00110e80-5731-11e5-889e-0002a5d5c51b");
                    case Hardwares.IxrinixRcPlusWifi:
                        return("965d5ba9-e309-4de6-9ed6-2f10c79e6c9a");
                    case Hardwares.Elysa:
                        return("");
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Unlike ZALLAZO_PRIVATE_SERVICE, this does not depend on Hardware.
        /// </summary>
        public static string MLDP_PRIVATE_SERVICE
        {
            get
            {
                return "00035b03-58e6-07dd-021a-08123a000300";
            }
        }

        public static string DEVICE_INFO_SERVICE
        {
            get
            {
                // Bluetooth SIG 16-bit UUID 0x180A (Device Information), expanded onto the
                // standard base UUID.
                return "0000180a-0000-1000-8000-00805f9b34fb";
            }
        }

        public static string GAP_SERVICE
        {
            get
            {
                // Bluetooth SIG 16-bit UUID 0x1800 (Generic Access), expanded onto the standard
                // base UUID.
                return "00001800-0000-1000-8000-00805f9b34fb";
            }
		}

        public static string ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING
        {
            get
            {
                return "12341111-9012-3456-7890-123456789011";
            }
        }

        public static string ZALLAZO_CHARACTERISTIC_TWO_UUID_STRING
        {
            get
            {
                return "12342222-9012-3456-7890-123456789022";
            }
        }

        public static string ZALLAZO_CHARACTERISTIC_THREE_UUID_STRING
        {
            get
            {
                return "12343333-9012-3456-7890-123456789011";
            }
        }

        public static string ZALLAZO_CHARACTERISTIC_FOUR_UUID_STRING
        {
            get
            {
                return "12344444-1234-1234-1234-123412341234";
            }
        }

        public static string MLDP_DATA_PRIVATE_CHAR
        {
            get
            {
                return "00035b03-58e6-07dd-021a-08123a000301";
            }
        }

        public static string FIRMWARE_REVISION_STRING_CHAR {
			get {
                // Standard characteristics 0x2A26, 0x2A27, 0x2A28, 0x2A24 and 0x2A00 follow: the
                // firmware, hardware and software revision strings, the model number string and
                // the device name.
                return "00002a26-0000-1000-8000-00805f9b34fb";
            }
        }

        public static string HARDWARE_REVISION_STRING_CHAR
        {
            get
            {
                return "00002a27-0000-1000-8000-00805f9b34fb";
            }
        }

        public static string SOFTWARE_REVISION_STRING_CHAR
        {
            get
            {
                return "00002a28-0000-1000-8000-00805f9b34fb";
            }
        }

        public static string MODEL_NUMBER_STRING_CHAR
        {
            get
            {
                return "00002a24-0000-1000-8000-00805f9b34fb";
            }
        }

        public static string DEVICE_NAME_CHAR
        {
            get
            {
                return "00002a00-0000-1000-8000-00805f9b34fb";
            }
        }

        /// <summary>
        /// On the first read of a missing key, stores defaultValue and starts a save that is not
        /// awaited, then returns whatever the store holds. For example, GetProperties("theme",
        /// "dark") returns "dark" on first run. The result is an object, so callers must cast it to
        /// the stored type.
        /// </summary>
        public static object GetProperties(string key, object defaultValue)
        {
            if (!Application.Current.Properties.ContainsKey(key))
            {
                Application.Current.Properties[key] = defaultValue;
                Application.Current.SavePropertiesAsync();
            }
            return Application.Current.Properties[key];
        }

        /// <summary>
        /// Overwrites the key and starts a save that is not awaited; the in-memory value changes at
        /// once.
        /// </summary>
        public static void SetProperties(string key, object newValue)
        {
            Application.Current.Properties[key] = newValue;
            Application.Current.SavePropertiesAsync();
        }
    }
}
