/*
 * A binding converter that wraps a double in an absolute GridLength and takes its Value back. The
 * value must be a boxed double, or the cast throws.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Converters
{
	public class GridLengthConverter
		: IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			double val = (double)value;
			return new GridLength (val);
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{			
			return ((GridLength)value).Value;
		}
	}
}
