/*
 * Grid-based view whose constructor only loads its XAML layout and adds no behaviour of its own.
 */
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Platform;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.ViewModels.BLE;

namespace Library_BLE_Xamarin.Components
{
    public partial class TimeSlot : Grid
    {
       
	
        public TimeSlot()
        {
            InitializeComponent();
			

        }
    }
}
