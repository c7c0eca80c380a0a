/*
 * Characteristic view model that adds nothing to CharacteristicDetailViewModel; only its type
 * differs.
 */
namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class Characteristic2ViewModel : CharacteristicDetailViewModel
	{
		public Characteristic2ViewModel()
		{
		}
	}
}
