using MvvmCross.Core.ViewModels;
using Xamarin.Forms;


namespace Library_BLE_Xamarin.ViewModels
{
	/// <summary>
	/// Viewmodel of the base. Useful for defining how the bindings behave for UI elements which size changes in another platform.
	/// </summary>
    public class BaseViewModel : MvxNotifyPropertyChanged
    {

		/// <value>The defined height that an image view (of the option button icon) with rain chance should have.</value>
		public double imagesRCplusHeight
		{
			get
			{
				// Tablets get twice the phone height, 140 against 70. Device.Idiom is fixed for
				// the app's lifetime, so these getters raise no change notification.
				return (Device.Idiom == TargetIdiom.Phone) ? 70 : 140;
			}
		}

		/// <value>The defined height that the options bottom bar (rooms, favourites and settings) should have.</value>
		public double bottomToolbarHeight
		{
			get
			{
				return (Device.Idiom == TargetIdiom.Phone) ? 50 : 50;
			}
		}

		/// <value>The defined width that the options bottom bar (rooms, favourites and settings) should have.</value>
		public double bottomToolbarWidth
		{
			get
			{
				// A tablet gets a width of 50, far narrower than the 320 a phone gets.
				return (Device.Idiom == TargetIdiom.Phone) ? 320 : 50;
			}
		}

		/// <value>The defined margin that the options bottom bar (rooms, favourites and settings) should have.</value>
		public string bottomToolbarMargin
		{
			get
			{
				// The string is parsed as a Xamarin.Forms Thickness in the order left, top, right,
				// bottom. This gives tablets 20 at each side and 10 above and below.
				return (Device.Idiom == TargetIdiom.Phone) ? "0, 0, 0, 0" : "20, 10, 20, 10";
			}
		}
    }
}
