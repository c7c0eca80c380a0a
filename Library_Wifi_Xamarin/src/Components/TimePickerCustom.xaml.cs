/*
 * Snaps the picker's time to the nearest half hour whenever Time changes, and sets its width
 * request to 90.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
    public partial class TimePickerCustom : TimePicker
    {
        public TimePickerCustom()
        {
            InitializeComponent();

            WidthRequest = 90;

            // Assigning Time inside this handler raises it again. The new minutes are then 0 or
            // 30, so that second pass changes nothing.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == TimeProperty.PropertyName)
                {
                    // Minutes below 15 drop to :00, so 14:10 becomes 14:00. Minutes 15 to 44
                    // become :30, so 14:44 becomes 14:30. Minutes 45 and above roll to the next
                    // hour, so 14:45 becomes 15:00, and the % 24 turns 23:50 into 00:00.
                    if (((TimePickerCustom)sender).Time.Minutes != 00)
                        if (((TimePickerCustom)sender).Time.Minutes != 30)
                            if (((TimePickerCustom)sender).Time.Minutes < 15)
                            {
                                ((TimePickerCustom)sender).Time = new TimeSpan(((TimePickerCustom)sender).Time.Hours, 00, 00);
                            }
                            else if (((TimePickerCustom)sender).Time.Minutes >= 15)
                                if (((TimePickerCustom)sender).Time.Minutes < 45)
                                {
                                    ((TimePickerCustom)sender).Time = new TimeSpan(((TimePickerCustom)sender).Time.Hours, 30, 00);
                                }
                                else if (((TimePickerCustom)sender).Time.Minutes >= 45)
                                {
                                    ((TimePickerCustom)sender).Time = new TimeSpan((((TimePickerCustom)sender).Time.Hours + 1) % 24, 00, 00);
                                }
                }
            };
        }
    }
}
