namespace Library_Wifi_Xamarin.Components
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeSlot : Grid
    {
    }
}
