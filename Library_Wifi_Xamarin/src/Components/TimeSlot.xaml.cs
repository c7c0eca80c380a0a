/*
 * Grid component whose content comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimeSlot : Grid
	{
		public TimeSlot()
		{
			// Loads the XAML-declared children into this grid.
			InitializeComponent();
		}
	}
}
