/*
 * Colours a 24-hour strip of 48 half-hour slots from a ModesFct mode and its on/off hours.
 * UpdateTimeSlot must be called first. It stores the mode, picker count and hours in fields, then
 * raises change notifications for every slot colour and for timeslotSize so bound views re-read
 * them. Each slot property passes its own end and start hour to GetColor. GetColor returns a fixed
 * colour for OFF and ON, tests the single AUTO interval, or hands PROG to ProgTwoData or
 * ProgSixData depending on the picker count. Colours come from application resources, while sizing
 * and visibility follow the device idiom.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Library_Wifi_Xamarin.Controllers;

namespace Library_Wifi_Xamarin.ViewModels
{
	/// <summary>
	/// Getters compute colours on demand from the stored fields and nothing is cached, so raising a
	/// change notification is enough to make a bound slot refresh.
	/// </summary>
	public class TimeSlotViewModel : MvxNotifyPropertyChanged, INotifyPropertyChanged
	{
		ModesFct _mode;
		/// <summary>
		/// Selects the PROG evaluator: 1 uses only period 1, 3 uses up to three periods, and any
		/// other value leaves PROG slots transparent.
		/// </summary>
		int _numberOfPickers;
	    /// <summary>
	    /// Programmed period hours on the same scale as the slot bounds. In the PROG tests an off
	    /// hour equal to or before its on hour is treated as wrapping past midnight.
	    /// </summary>
	    double _p_on_1;
        double _p_on_2;
        double _p_on_3;
        double _p_off_1;
        double _p_off_2;
        double _p_off_3;
        /// <summary>
        /// AUTO on and off hours. Here only an on hour strictly greater than the off hour is
        /// treated as wrapping past midnight.
        /// </summary>
        double _h_auto_on;
        double _h_auto_off;

        /// <summary>
        /// Arguments are stored without validation. The second and third periods default to 0 when
        /// omitted, and only ProgSixData reads them.
        /// </summary>
        public void UpdateTimeSlot(ModesFct mode, int numberOfPickers, double h_auto_on, double h_auto_off, double p_on_1, double p_off_1, double p_on_2 = 0, double p_off_2 = 0, double p_on_3 = 0, double p_off_3 = 0)
        {
            // Every field is assigned before any notification is raised, so getters called by
            // bindings during notification see one consistent state.
            _mode = mode;
			_numberOfPickers = numberOfPickers;
			_h_auto_on = h_auto_on;
			_h_auto_off = h_auto_off;
            _p_on_1 = p_on_1;
            _p_on_2 = p_on_2;
            _p_on_3 = p_on_3;
			_p_off_1 = p_off_1;
            _p_off_2 = p_off_2;
            _p_off_3 = p_off_3;

            // 12:00 am
            RaisePropertyChanged(() => backgroundcolor_12_00_am);
            // Each slot is notified by the name taken from its lambda. A slot property with no
            // line here would keep its old colour after an update.
            RaisePropertyChanged(() => backgroundcolor_12_30_am);
            RaisePropertyChanged(() => backgroundcolor_01_00_am);
            RaisePropertyChanged(() => backgroundcolor_01_30_am);
            RaisePropertyChanged(() => backgroundcolor_02_00_am);
            RaisePropertyChanged(() => backgroundcolor_02_30_am);
            RaisePropertyChanged(() => backgroundcolor_03_00_am);
            RaisePropertyChanged(() => backgroundcolor_03_30_am);
            RaisePropertyChanged(() => backgroundcolor_04_00_am);
            RaisePropertyChanged(() => backgroundcolor_04_30_am);
            RaisePropertyChanged(() => backgroundcolor_05_00_am);
            RaisePropertyChanged(() => backgroundcolor_05_30_am);
            RaisePropertyChanged(() => backgroundcolor_06_00_am);
            RaisePropertyChanged(() => backgroundcolor_06_30_am);
            RaisePropertyChanged(() => backgroundcolor_07_00_am);
            RaisePropertyChanged(() => backgroundcolor_07_30_am);
            RaisePropertyChanged(() => backgroundcolor_08_00_am);
            RaisePropertyChanged(() => backgroundcolor_08_30_am);
            RaisePropertyChanged(() => backgroundcolor_09_00_am);
            RaisePropertyChanged(() => backgroundcolor_09_30_am);
            RaisePropertyChanged(() => backgroundcolor_10_00_am);
            RaisePropertyChanged(() => backgroundcolor_10_30_am);
            RaisePropertyChanged(() => backgroundcolor_11_00_am);
            RaisePropertyChanged(() => backgroundcolor_11_30_am);

            // 12:00 pm
            RaisePropertyChanged(() => backgroundcolor_12_00_pm);
            RaisePropertyChanged(() => backgroundcolor_12_30_pm);
            RaisePropertyChanged(() => backgroundcolor_01_00_pm);
            RaisePropertyChanged(() => backgroundcolor_01_30_pm);
            RaisePropertyChanged(() => backgroundcolor_02_00_pm);
            RaisePropertyChanged(() => backgroundcolor_02_30_pm);
            RaisePropertyChanged(() => backgroundcolor_03_00_pm);
            RaisePropertyChanged(() => backgroundcolor_03_30_pm);
            RaisePropertyChanged(() => backgroundcolor_04_00_pm);
            RaisePropertyChanged(() => backgroundcolor_04_30_pm);
            RaisePropertyChanged(() => backgroundcolor_05_00_pm);
            RaisePropertyChanged(() => backgroundcolor_05_30_pm);
            RaisePropertyChanged(() => backgroundcolor_06_00_pm);
            RaisePropertyChanged(() => backgroundcolor_06_30_pm);
            RaisePropertyChanged(() => backgroundcolor_07_00_pm);
            RaisePropertyChanged(() => backgroundcolor_07_30_pm);
            RaisePropertyChanged(() => backgroundcolor_08_00_pm);
            RaisePropertyChanged(() => backgroundcolor_08_30_pm);
            RaisePropertyChanged(() => backgroundcolor_09_00_pm);
            RaisePropertyChanged(() => backgroundcolor_09_30_pm);
            RaisePropertyChanged(() => backgroundcolor_10_00_pm);
            RaisePropertyChanged(() => backgroundcolor_10_30_pm);
            RaisePropertyChanged(() => backgroundcolor_11_00_pm);
            RaisePropertyChanged(() => backgroundcolor_11_30_pm);
            // timeslotSize depends only on the device, yet it is re-notified together with the
            // slots.
            RaisePropertyChanged(() => timeslotSize);
        }

        #region 12:00 am
        /// <summary>
        /// Each slot getter passes (end, start) in hours. Midnight to 00:30 is (0.5, 0), and both
        /// values grow by 0.5 per property.
        /// </summary>
        public Color backgroundcolor_12_00_am
        {
            get { return GetColor(0.5, 0); }
        }

        public Color backgroundcolor_12_30_am
        {
            get { return GetColor(1, 0.5); }
        }

        public Color backgroundcolor_01_00_am
        {
            get { return GetColor(1.5, 1); }
        }

        public Color backgroundcolor_01_30_am
        {
            get { return GetColor(2, 1.5); }
        }

        public Color backgroundcolor_02_00_am
        {
            get { return GetColor(2.5, 2); }
        }

        public Color backgroundcolor_02_30_am
        {
            get { return GetColor(3, 2.5); }
        }

        public Color backgroundcolor_03_00_am
        {
            get { return GetColor(3.5, 3); }
        }

        public Color backgroundcolor_03_30_am
        {
            get { return GetColor(4, 3.5); }
        }

        public Color backgroundcolor_04_00_am
        {
            get { return GetColor(4.5, 4); }
        }

        public Color backgroundcolor_04_30_am
        {
            get { return GetColor(5, 4.5); }
        }

        public Color backgroundcolor_05_00_am
        {
            get { return GetColor(5.5, 5); }
        }

        public Color backgroundcolor_05_30_am
        {
            get { return GetColor(6, 5.5); }
        }

        public Color backgroundcolor_06_00_am
        {
            get { return GetColor(6.5, 6); }
        }

        public Color backgroundcolor_06_30_am
        {
            get { return GetColor(7, 6.5); }
        }

        public Color backgroundcolor_07_00_am
        {
            get { return GetColor(7.5, 7); }
        }

        public Color backgroundcolor_07_30_am
        {
            get { return GetColor(8, 7.5); }
        }

        public Color backgroundcolor_08_00_am
        {
            get { return GetColor(8.5, 8); }
        }

        public Color backgroundcolor_08_30_am
        {
            get { return GetColor(9, 8.5); }
        }

        public Color backgroundcolor_09_00_am
        {
            get { return GetColor(9.5, 9); }
        }

        public Color backgroundcolor_09_30_am
        {
            get { return GetColor(10, 9.5); }
        }

        public Color backgroundcolor_10_00_am
        {
            get { return GetColor(10.5, 10); }
        }

        public Color backgroundcolor_10_30_am
        {
            get { return GetColor(11, 10.5); }
        }

        public Color backgroundcolor_11_00_am
        {
            get { return GetColor(11.5, 11); }
        }

        public Color backgroundcolor_11_30_am
        {
            get { return GetColor(12, 11.5); }
        }
        #endregion

        #region 12:00 pm
        /// <summary>
        /// Afternoon slots continue the same scale past 12, ending with (24, 23.5) for the last
        /// half hour of the day.
        /// </summary>
        public Color backgroundcolor_12_00_pm
        {
            get { return GetColor(12.5, 12); }
        }

        public Color backgroundcolor_12_30_pm
        {
            get { return GetColor(13, 12.5); }
        }

        public Color backgroundcolor_01_00_pm
        {
            get { return GetColor(13.5, 13); }
        }

        public Color backgroundcolor_01_30_pm
        {
            get { return GetColor(14, 13.5); }
        }

        public Color backgroundcolor_02_00_pm
        {
            get { return GetColor(14.5, 14); }
        }

        public Color backgroundcolor_02_30_pm
        {
            get { return GetColor(15, 14.5); }
        }

        public Color backgroundcolor_03_00_pm
        {
            get { return GetColor(15.5, 15); }
        }

        public Color backgroundcolor_03_30_pm
        {
            get { return GetColor(16, 15.5); }
        }

        public Color backgroundcolor_04_00_pm
        {
            get { return GetColor(16.5, 16); }
        }

        public Color backgroundcolor_04_30_pm
        {
            get { return GetColor(17, 16.5); }
        }

        public Color backgroundcolor_05_00_pm
        {
            get { return GetColor(17.5, 17); }
        }

        public Color backgroundcolor_05_30_pm
        {
            get { return GetColor(18, 17.5); }
        }

        public Color backgroundcolor_06_00_pm
        {
            get { return GetColor(18.5, 18); }
        }

        public Color backgroundcolor_06_30_pm
        {
            get { return GetColor(19, 18.5); }
        }

        public Color backgroundcolor_07_00_pm
        {
            get { return GetColor(19.5, 19); }
        }

        public Color backgroundcolor_07_30_pm
        {
            get { return GetColor(20, 19.5); }
        }

        public Color backgroundcolor_08_00_pm
        {
            get { return GetColor(20.5, 20); }
        }

        public Color backgroundcolor_08_30_pm
        {
            get { return GetColor(21, 20.5); }
        }

        public Color backgroundcolor_09_00_pm
        {
            get { return GetColor(21.5, 21); }
        }

        public Color backgroundcolor_09_30_pm
        {
            get { return GetColor(22, 21.5); }
        }

        public Color backgroundcolor_10_00_pm
        {
            get { return GetColor(22.5, 22); }
        }

        public Color backgroundcolor_10_30_pm
        {
            get { return GetColor(23, 22.5); }
        }

        public Color backgroundcolor_11_00_pm
        {
            get { return GetColor(23.5, 23); }
        }

        public Color backgroundcolor_11_30_pm
        {
            get { return GetColor(24, 23.5); }
        }
        #endregion

        /// <summary>
        /// h1 is the slot's end hour and h2 its start hour. The result depends on the current mode
        /// and the fields last stored by UpdateTimeSlot.
        /// </summary>
        private Color GetColor(double h1, double h2)
        {
            switch (_mode)
            {
                // OFF and ON ignore the hours and paint every slot with the same resource colour.
                case ModesFct.OFF:
                    return ((Color)Application.Current.Resources["zallazoColorBackground"]);
                case ModesFct.ON:
                    return ((Color)Application.Current.Resources["zallazoColorSelected"]);
                case ModesFct.PROG:
                    // Only picker counts 1 and 3 are evaluated; any other count falls through to
                    // transparent.
                    if (_numberOfPickers == 1)
						return ProgTwoData(h1, h2);
					else if (_numberOfPickers == 3)
						return ProgSixData(h1, h2);
					return Color.Transparent;
                case ModesFct.AUTO:
                    // The first test checks that on is before the slot ends and off is after it
                    // starts. With on 8 and off 17 it selects 08:00 (8 < 8.5, 17 > 8) through
                    // 16:30 (8 < 17, 17 > 16.5) but not 17:00 (17 > 17 fails). The other two tests
                    // need on > off. With on 22 and off 6 they select 23:00 (22 < 23.5) and 05:30
                    // (6 >= 6) but not 06:00, where both 6 >= 6.5 and 22 < 6.5 fail.
                    if (_h_auto_on < h1 && _h_auto_off > h2 || (_h_auto_on > _h_auto_off && _h_auto_on < h1) || (_h_auto_on > _h_auto_off && _h_auto_off >= h1))
                        return ((Color)Application.Current.Resources["zallazoColorSelected"]);
                    else
                        return ((Color)Application.Current.Resources["zallazoColorBackground"]);
                // Any mode value outside the four cases renders transparent.
                default:
                    return Color.Transparent;
            }
        }

        /// <summary>
        /// Period 1 uses the same overlap tests as AUTO, except that wrapping starts at on &gt;=
        /// off. So equal on and off hours select every slot: a slot ending at or before that hour
        /// passes the off test, and any later slot passes the on test.
        /// </summary>
        protected Color ProgTwoData(double h1, double h2)
        {
            if ((_p_on_1 < h1 && _p_off_1 > h2) || (_p_on_1 >= _p_off_1 && _p_on_1 < h1) || (_p_on_1 >= _p_off_1 && _p_off_1 >= h1))
                return ((Color)Application.Current.Resources["zallazoColorSelected"]);
            return ((Color)Application.Current.Resources["zallazoColorBackground"]);
        }

        /// <summary>
        /// A slot is selected if any period covers it. Because &amp;&amp; binds tighter than ||,
        /// period 2 counts only when its on hour lies in [0, 48). Period 3 counts only when both
        /// period 2's and period 3's on hours lie in that range. Period 1 has no range check. If a
        /// period is left at its default of 0, its on equals its off and the range check passes.
        /// Its wrap test 0 &lt; h1 then holds for every slot.
        /// </summary>
        protected Color ProgSixData(double h1, double h2)
        {
            if ((_p_on_1 < h1 && _p_off_1 > h2) || (_p_on_1 >= _p_off_1 && _p_on_1 < h1) || (_p_on_1 >= _p_off_1 && _p_off_1 >= h1)
                || ((_p_on_2 < h1 && _p_off_2 > h2) || (_p_on_2 >= _p_off_2 && _p_on_2 < h1) || (_p_on_2 >= _p_off_2 && _p_off_2 >= h1)) && (_p_on_2 >= 0 && _p_on_2 < 48)
                || ((_p_on_3 < h1 && _p_off_3 > h2) || (_p_on_3 >= _p_off_3 && _p_on_3 < h1) || (_p_on_3 >= _p_off_3 && _p_off_3 >= h1)) && (_p_on_2 >= 0 && _p_on_2 < 48 && _p_on_3 >= 0 && _p_on_3 < 48)
            )

                return ((Color)Application.Current.Resources["zallazoColorSelected"]);
			// Reached when no period covers the slot.
			return ((Color)Application.Current.Resources["zallazoColorBackground"]);
        }

        /// <summary>
        /// Fixed per device idiom: 7 on a phone and 20 on any other idiom.
        /// </summary>
        public double timeslotSize
        {
            get { return Device.Idiom == TargetIdiom.Phone ? 7 : 20; }
        }

        /// <summary>
        /// True for every idiom other than Phone, so tablets, desktops and any other non-phone
        /// device all see the bound element.
        /// </summary>
        public bool isVisibleForTabletOnly
        {
            get { return Device.Idiom == TargetIdiom.Phone ? false : true; }
	    }
	}
}
