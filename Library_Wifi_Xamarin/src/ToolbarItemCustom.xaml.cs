/*
 * Hides and shows the toolbar item by swapping its icon for an empty image, keeping the real icon
 * in a field until it is shown again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Library_Wifi_Xamarin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToolbarItemCustom : ToolbarItem
    {
        FileImageSource Icon_tmp;

        public ToolbarItemCustom()
        {
            InitializeComponent();
        }

        public void SetVisibility(bool isVisible)
        {
            if (isVisible)
            {
                if (Icon_tmp != null)
                {
                    Icon = Icon_tmp;
                    Icon_tmp = null;
                }
            }
            else
            {
                // Only the first hide stores the icon, so hiding twice never overwrites it with
                // the empty one.
                if (Icon_tmp == null)
                    Icon_tmp = (FileImageSource)Icon;
                Icon = (FileImageSource)"";
            }
        }
    }
}
