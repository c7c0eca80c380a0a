/*
 * The Xamarin.Forms application class, built on MvvmCross's Forms app base; its constructor only
 * loads the XAML.
 */
using Library_BLE_Xamarin.Controllers;
using Library_BLE_Xamarin.Pages;
using MvvmCross.Forms.Presenter.Core;
using Xamarin.Forms.Xaml;

namespace Library_BLE_Xamarin
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class FormsAppZALLAZO : MvxFormsApp
    {
        public FormsAppZALLAZO()
        {
            InitializeComponent();
        }
    }
}
