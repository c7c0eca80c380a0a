/*
 * Exposes layout values chosen by device idiom: on a phone each property returns its first value,
 * and on any other idiom, such as tablet or desktop, its second.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels
{
	public class BaseViewModel : MvvmCross.Core.ViewModels.MvxNotifyPropertyChanged, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by the image and toolbar heights, so changing one changes both.
		/// </summary>
		const int LENGTH = 65;
		const int HEIGHT = 130;


		public double imagesRCplusHeight
		{
			get
			{
				if (Device.Idiom == TargetIdiom.Phone) {
					return LENGTH;
				} else {
					return HEIGHT;
				}
			}
		}

		public double bottomToolbarHeight
		{
			get
			{
				if (Device.Idiom == TargetIdiom.Phone) {
					return LENGTH;
				} else {
					return HEIGHT;
				}
			}
		}

		public double bottomToolbarWidth
		{
			get
			{
				if (Device.Idiom == TargetIdiom.Phone) {
					return 320;
				} else {
					return 50;
				}
			}
		}

		public string bottomToolbarMargin
		{
			get
			{
				if (Device.Idiom == TargetIdiom.Phone) {
					return "0, 0, 0, 0";
				} else {
					return "20, 10, 20, 10";
				}
			}
		}
	}
}
