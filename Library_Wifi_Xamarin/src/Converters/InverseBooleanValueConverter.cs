/*
 * Turns a bound boolean into its opposite, with the two typed overrides below doing the work for
 * each binding direction.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

using Xamarin.Forms;

namespace Library_Wifi_Xamarin.Converters
{
	/// <summary>
	/// Negates in both directions, so two-way bindings stay symmetric.
	/// </summary>
	public class InverseBooleanValueConverter
		: MvxValueConverter<Boolean, Boolean>, IValueConverter
	{
		protected override bool Convert (bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return !value;
		}

		protected override bool ConvertBack (bool value, Type targetType, object parameter, CultureInfo culture)
		{
			// Negating again restores the source value, so a view value of false is written back
			// as true.
			return !value;
		}
	}
}
