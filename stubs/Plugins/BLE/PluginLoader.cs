// Stands in for MvvmCross.Plugin.BLE's PluginLoader: registers the Bluetooth radio (IBluetoothLE) and
// its adapter (IAdapter) in the Mvx IoC; here they are the simulated radio of SimulatedRadio.cs.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace MvvmCross.Plugins.BLE
{
    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            if (Mvx.CanResolve<IBluetoothLE>())
                return;
            var ble = new SimulatedBluetoothLE();
            Mvx.RegisterSingleton<IBluetoothLE>(ble);
            Mvx.RegisterSingleton<IAdapter>(ble.Adapter);
        }
    }
}
