/*
 * A binding converter that reads a double as hours and returns a TimeSpan. For example, 1.5 gives
 * 01:30:00 and null gives zero. ConvertBack returns TotalHours.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Converters
{
	public class DoubleToTimeSpanConverter
		: IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null) {
				// Only a boxed double unboxes here. A boxed int throws InvalidCastException.
				return TimeSpan.FromHours ((double)value);
			}
			return new TimeSpan (0);
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{			
			return ((TimeSpan)value).TotalHours;
		}
	}
}
