/*
 * Plain data for a text-entry view: keyboard, length limit, title, entry text and key; the setters
 * raise no change notifications.
 */
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels
{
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
