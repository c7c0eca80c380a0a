/*
 * Characteristic view model that adds nothing to CharacteristicDetailViewModel; only its type
 * differs.
 */
namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public class Characteristic3ViewModel : CharacteristicDetailViewModel
	{
		public Characteristic3ViewModel()
		{
		}
	}
}
