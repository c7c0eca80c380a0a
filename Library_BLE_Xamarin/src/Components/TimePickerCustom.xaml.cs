/*
 * Time picker, 90 units wide, that snaps any chosen time to the nearest half hour.
 */
using System;
using System.Net.NetworkInformation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin.Components
{
	public partial class TimePickerCustom : TimePicker
	{
		public TimePickerCustom()
		{
			InitializeComponent();
			WidthRequest = 90;
			PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == TimeProperty.PropertyName)
				{
					
					// Minutes below 15 go to :00, minutes from 15 to 44 go to :30, and 45 or above
					// go to the next hour, so 23:50 wraps to 00:00. The assignment raises the
					// event again, but :00 and :30 pass this check, so the snapping stops there.
					if (((TimePickerCustom)sender).Time.Minutes != 0 && ((TimePickerCustom)sender).Time.Minutes != 30)
					{
						if (((TimePickerCustom)sender).Time.Minutes < 15)
						{
							((TimePickerCustom)sender).Time = new TimeSpan(((TimePickerCustom)sender).Time.Hours, 0, 0);
						}
						else if (((TimePickerCustom)sender).Time.Minutes >= 15 && ((TimePickerCustom)sender).Time.Minutes < 45)
						{
							((TimePickerCustom)sender).Time = new TimeSpan(((TimePickerCustom)sender).Time.Hours, 30, 0);
						}
						else if (((TimePickerCustom)sender).Time.Minutes >= 45)
						{
							((TimePickerCustom)sender).Time = new TimeSpan((((TimePickerCustom)sender).Time.Hours + 1) % 24, 0, 0);
						}
					}
				}
			};
		}
	}
}
