/*
 * Characteristic view model that adds nothing to CharacteristicDetailViewModel; only its type
 * differs.
 */
namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class Characteristic1ViewModel : CharacteristicDetailViewModel
	{
		public Characteristic1ViewModel()
		{
		}
	}
}
