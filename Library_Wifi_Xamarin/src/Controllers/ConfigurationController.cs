/*
 * Keeps process-wide static settings for the device being handled: version and model values, the
 * selected Hardwares member, the UI language and a set of fixed UUID strings. DeviceTitle and
 * ZALLAZO_PRIVATE_SERVICE are computed from Hardware on every read, so assigning Hardware changes
 * both the display name and the service UUID that later reads return. GetProperties and
 * SetProperties wrap the persistent Application.Current.Properties dictionary of Xamarin.Forms, so
 * they need a running Application.
 */
using System.Globalization;
using Library_Wifi_Xamarin.Models;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Controllers
{
    public static class ConfigurationController
    {
        public static double FirmwareVersion { get; set; }
        public static string HardwareVersion { get; set; }
        public static string SSIDTest { get; set; }
        public static string ModelNumber { get; set; }
        public static double SoftwareVersion { get; set; }
        public static string DisplayNumber { get; set; }

        /// <summary>
        /// Both switch properties below read this on each access; a member with no case of its own
        /// falls to their default branch.
        /// </summary>
        public static Hardwares Hardware { get; set; }

        /// <summary>
        /// Display name for Hardware. Windy and any member without a case give an empty string, so
        /// callers cannot assume a non-empty title.
        /// </summary>
        public static string DeviceTitle
        {
            get
            {
                switch (Hardware)
                {
                    case Hardwares.Meteor:
                        return "Meteor";
                    case Hardwares.IxrinixRCplus:
                        return "Ixrinix RC+";
                    case Hardwares.XC:
                        return "XC";
                    case Hardwares.Orpheo:
                        return "Orpheo";
                    case Hardwares.ControlBrite:
                        return "Control Brite";
                    case Hardwares.Elysa:
                        return "Elysa";
                    case Hardwares.IxrinixRcPlusWifi:
                        return "Ixrinix WiL";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Computed once, when the class is first initialised, from the culture current at that
        /// moment as a two-letter ISO 639-1 code; a later culture change does not update it unless
        /// the field is reassigned.
        /// </summary>
        public static string lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();

        public static bool UseMesures { get; set; } = false;

        /// <summary>
        /// Per-model primary service UUID. IxrinixRCplus and ControlBrite share the same UUID, and
        /// Elysa and unknown models return an empty string.
        /// </summary>
        public static string ZALLAZO_PRIVATE_SERVICE
        {
            get
            {
                switch (Hardware)
                {
                    case Hardwares.Meteor:
                        return "e5b2805f-0127-4c84-aac3-10758a184aff";
                    case Hardwares.IxrinixRCplus:
                        return "00110e80-5731-11e5-889e-0002a5d5c51b";
                    case Hardwares.XC:
                        return "667ba313-cefc-4c6e-8f4c-186497f02660";
                    case Hardwares.Orpheo:
                        return "15c17657-b967-494f-82d5-0fef2170c74d";
                    case Hardwares.ControlBrite:
                        return "00110e80-5731-11e5-889e-0002a5d5c51b";
                    case Hardwares.IxrinixRcPlusWifi:
                        return "965d5ba9-e309-4de6-9ed6-2f10c79e6c9a";
                    case Hardwares.Windy:
                        return "730baaa9-d3b5-4cd4-855d-b64202977ff9";
                    case Hardwares.Elysa:
                        return "";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// These values are fixed and do not depend on Hardware, unlike ZALLAZO_PRIVATE_SERVICE
        /// above.
        /// </summary>
        public static string MLDP_PRIVATE_SERVICE => "00035b03-58e6-07dd-021a-08123a000300";
        public static string DEVICE_INFO_SERVICE => "0000180a-0000-1000-8000-00805f9b34fb";
        public static string GAP_SERVICE => "00001800-0000-1000-8000-00805f9b34fb";
        /// <summary>
        /// TEST_SSID_UUID_STRING and ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING return the same string,
        /// so a lookup by either name matches the same characteristic.
        /// </summary>
        public static string TEST_SSID_UUID_STRING => "12341111-9012-3456-7890-123456789011";

        //TEST CHARACTERISTIC FOR TESTING NOTIFY//
        public static string ZALLAZO_CHARACTERISTIC_ONE_UUID_STRING => "12341111-9012-3456-7890-123456789011";
        public static string ZALLAZO_CHARACTERISTIC_TWO_UUID_STRING => "12342222-9012-3456-7890-123456789022";
        public static string ZALLAZO_CHARACTERISTIC_THREE_UUID_STRING => "12343333-9012-3456-7890-123456789011";
        public static string ZALLAZO_CHARACTERISTIC_FOUR_UUID_STRING => "12344444-1234-1234-1234-123412341234";

        public static string MLDP_DATA_PRIVATE_CHAR => "00035b03-58e6-07dd-021a-08123a000301";
        public static string FIRMWARE_REVISION_STRING_CHAR => "00002a26-0000-1000-8000-00805f9b34fb";
        public static string HARDWARE_REVISION_STRING_CHAR => "00002a27-0000-1000-8000-00805f9b34fb";
        public static string SOFTWARE_REVISION_STRING_CHAR => "00002a28-0000-1000-8000-00805f9b34fb";
        public static string MODEL_NUMBER_STRING_CHAR => "00002a24-0000-1000-8000-00805f9b34fb";
        public static string DEVICE_NAME_CHAR => "00002a00-0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// Reads a stored setting and creates it on first use: a missing key is set to defaultValue
        /// and a save is started, then the stored value is returned. Once the key exists,
        /// defaultValue is ignored and the result keeps whatever type was stored, so a caller that
        /// casts it, as ErrorController does with (bool), gets an InvalidCastException if the
        /// stored type differs.
        /// </summary>
        public static object GetProperties(string key, object defaultValue)
        {
            if (!Application.Current.Properties.ContainsKey(key))
            {
                Application.Current.Properties[key] = defaultValue;
                // Starts persisting the dictionary without waiting for it; the in-memory entry can
                // already be read by the return below.
                Application.Current.SavePropertiesAsync();
            }

            return Application.Current.Properties[key];
        }

        /// <summary>
        /// Overwrites or adds the entry and starts a save, so a later GetProperties for the same
        /// key returns newValue whatever default it passes.
        /// </summary>
        public static void SetProperties(string key, object newValue)
        {
            Application.Current.Properties[key] = newValue;
            Application.Current.SavePropertiesAsync();
        }
    }
}
