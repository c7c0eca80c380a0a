/*
 * Speed picker preset to mode "c4" and position "6", the same key and slot that RCplus uses for
 * speed writes.
 */
using System.Net.NetworkInformation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin.Components
{
    public partial class PickerSpeed : PickerCustom
	{
		public PickerSpeed()
		{
			InitializeComponent();

            Mode = "c4";
			Position = "6";
		}
	}
}
