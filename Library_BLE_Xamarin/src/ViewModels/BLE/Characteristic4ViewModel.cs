/*
 * Turns the brightness level EL_LUM and the speed level EL_SPD into icon names that views can bind
 * to. Each level gets one summary icon plus one icon per possible level. Only the icon matching
 * the current level uses its normal name; the others take the "_disabled" variant. The two update
 * methods have to be called after EL_LUM or EL_SPD changes, because the properties do not
 * recompute on their own. Every setter raises a property-changed notification only when the name
 * really changes.
 */
namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class Characteristic4ViewModel : CharacteristicDetailViewModel
	{
        string _brightnessLightIcon;
        /// <summary>
        /// Summary icon for the current brightness level; it shows "ic_alert" when the level is
        /// outside 0 to 3.
        /// </summary>
        public string BrightnessLightIcon
        {
            get { return _brightnessLightIcon; }
            set
            {
                // Skipping equal values avoids a binding refresh when the update methods run again
                // with an unchanged level.
                if (value != _brightnessLightIcon)
                {
                    _brightnessLightIcon = value;
                    RaisePropertyChanged(() => BrightnessLightIcon);
                }
            }
        }

        string _brightness1LightIcon;
        /// <summary>
        /// Icon for brightness level 0. Brightness2 to Brightness4 follow the same pattern for
        /// levels 1 to 3, each enabled only when EL_LUM equals its level.
        /// </summary>
        public string Brightness1LightIcon
        {
            get { return _brightness1LightIcon; }
            set
            {
                if (value != _brightness1LightIcon)
                {
                    _brightness1LightIcon = value;
                    RaisePropertyChanged(() => Brightness1LightIcon);
                }
            }
        }

        string _brightness2LightIcon;
        public string Brightness2LightIcon
        {
            get { return _brightness2LightIcon; }
            set
            {
                if (value != _brightness2LightIcon)
                {
                    _brightness2LightIcon = value;
                    RaisePropertyChanged(() => Brightness2LightIcon);
                }
            }
        }

        string _brightness3LightIcon;
        public string Brightness3LightIcon
        {
            get { return _brightness3LightIcon; }
            set
            {
                if (value != _brightness3LightIcon)
                {
                    _brightness3LightIcon = value;
                    RaisePropertyChanged(() => Brightness3LightIcon);
                }
            }
        }

        string _brightness4LightIcon;
        public string Brightness4LightIcon
        {
            get { return _brightness4LightIcon; }
            set
            {
                if (value != _brightness4LightIcon)
                {
                    _brightness4LightIcon = value;
                    RaisePropertyChanged(() => Brightness4LightIcon);
                }
            }
        }

        string _speedLightIcon;
        /// <summary>
        /// Summary icon for the current speed level; it shows "ic_alert" when the level is outside
        /// 0 to 2.
        /// </summary>
        public string SpeedLightIcon
        {
            get { return _speedLightIcon; }
            set
            {
                if (value != _speedLightIcon)
                {
                    _speedLightIcon = value;
                    RaisePropertyChanged(() => SpeedLightIcon);
                }
            }
        }

        string _speed1LightIcon;
        /// <summary>
        /// Icon for speed level 0. Speed2 and Speed3 cover levels 1 and 2 the same way, each
        /// enabled only when EL_SPD equals its level.
        /// </summary>
        public string Speed1LightIcon
        {
            get { return _speed1LightIcon; }
            set
            {
                if (value != _speed1LightIcon)
                {
                    _speed1LightIcon = value;
                    RaisePropertyChanged(() => Speed1LightIcon);
                }
            }
        }

        string _speed2LightIcon;
        public string Speed2LightIcon
        {
            get { return _speed2LightIcon; }
            set
            {
                if (value != _speed2LightIcon)
                {
                    _speed2LightIcon = value;
                    RaisePropertyChanged(() => Speed2LightIcon);
                }
            }
        }

        string _speed3LightIcon;
        public string Speed3LightIcon
        {
            get { return _speed3LightIcon; }
            set
            {
                if (value != _speed3LightIcon)
                {
                    _speed3LightIcon = value;
                    RaisePropertyChanged(() => Speed3LightIcon);
                }
            }
        }

        /// <summary>
        /// Sets all five brightness icons from EL_LUM, which is compared through its string form.
        /// Example: with EL_LUM at 2 the summary is "ic_brightness_medium_high" and
        /// Brightness3LightIcon is enabled. Brightness1, Brightness2 and Brightness4 get their
        /// "_disabled" names.
        /// </summary>
        protected void updateBrightnessLightIcon()
        {
            switch (this.EL_LUM.ToString())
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
                // Any other level, such as 5, gives the alert summary. The four checks below then
                // leave every level icon disabled.
                default:
                    BrightnessLightIcon = "ic_alert";
                    break;
            }

            // Each per-level check runs on its own, so exactly one icon is enabled for a level in
            // 0 to 3 and none for any other value.
            if (this.EL_LUM.ToString() == "0") { Brightness1LightIcon = "ic_brightness_low"; }
            else { Brightness1LightIcon = "ic_brightness_low_disabled"; }

            if (this.EL_LUM.ToString() == "1") { Brightness2LightIcon = "ic_brightness_medium"; }
            else { Brightness2LightIcon = "ic_brightness_medium_disabled"; }

            if (this.EL_LUM.ToString() == "2") { Brightness3LightIcon = "ic_brightness_medium_high"; }
            else { Brightness3LightIcon = "ic_brightness_medium_high_disabled"; }

            if (this.EL_LUM.ToString() == "3") { Brightness4LightIcon = "ic_brightness_high"; }
            else { Brightness4LightIcon = "ic_brightness_high_disabled"; }
        }
        /// <summary>
        /// Sets the four speed icons from EL_SPD in the same way as the brightness icons, but with
        /// three levels. Example: with EL_SPD at 1 the summary is "ic_light_speed_medium" and only
        /// Speed2LightIcon is enabled.
        /// </summary>
        protected void updateSpeedLightIcon()
        {
            switch (this.EL_SPD.ToString())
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
                // Any speed outside 0 to 2 shows the alert summary, and all three level icons stay
                // disabled.
                default:
                    SpeedLightIcon = "ic_alert";
                    break;
            }

            if (this.EL_SPD.ToString() == "0") { Speed1LightIcon = "ic_light_speed_slow"; }
            else { Speed1LightIcon = "ic_light_speed_slow_disabled"; }

            if (this.EL_SPD.ToString() == "1") { Speed2LightIcon = "ic_light_speed_medium"; }
            else { Speed2LightIcon = "ic_light_speed_medium_disabled"; }

            if (this.EL_SPD.ToString() == "2") { Speed3LightIcon = "ic_light_speed_fast"; }
            else { Speed3LightIcon = "ic_light_speed_fast_disabled"; }
        }
    }
}
