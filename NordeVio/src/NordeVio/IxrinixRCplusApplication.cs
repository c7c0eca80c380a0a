/*
 * Registers MainViewModel as the view model MvvmCross starts the app with.
 */
using MvvmCross.Core.ViewModels;
using NordeVio.ViewModels;

namespace NordeVio
{
    public class IxrinixRCplusApplication : MvxApplication
    {
        public IxrinixRCplusApplication()
        {
            RegisterAppStart<MainViewModel>();   
        }
    }
}
