using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.BLE;

namespace Meteor_Xamarin.Droid.Bootstrap
{
    /// <summary>Loads the MvvmCross BLE plugin (IBluetoothLE, IAdapter).</summary>
    public class BlePluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
