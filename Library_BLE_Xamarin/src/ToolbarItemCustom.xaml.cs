/*
 * Toolbar item that hides by setting an empty icon and shows again by restoring the saved icon.
 */
using Xamarin.Forms;

namespace Library_BLE_Xamarin
{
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
                base.Icon = Icon_tmp;
            }
            else
            {
                // Saves the icon only when it is null or has a file name, so hiding twice does not
                // replace the saved icon with the empty one.
                if (base.Icon == null || !string.IsNullOrEmpty(base.Icon.File))
                    Icon_tmp = base.Icon;
                base.Icon = "";
            }
        }
    }
}
