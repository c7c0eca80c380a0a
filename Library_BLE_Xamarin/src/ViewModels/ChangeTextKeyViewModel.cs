/*
 * Holds the settings for one text edit as plain auto-properties: keyboard, length limit, title
 * text and flag, entry text and key. Nothing here validates the limit or raises change
 * notifications.
 */
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace Library_BLE_Xamarin.ViewModels
{
	/// <summary>
	/// Viewmodel to change text.
	/// </summary>
    public class ChangeTextKeyViewModel : MvxViewModel
    {
        public Keyboard keyboard { get; set; }
		public int limit { get; set; }
		public string textTitle { get; set; }
		public bool changeTitle { get; set; }
		public string textEntry { get; set; }
		public string key { get; set; }
	}
}
