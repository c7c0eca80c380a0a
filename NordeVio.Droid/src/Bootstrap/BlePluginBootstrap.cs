/*
 * Hooks the BLE plugin's PluginLoader into MvvmCross plugin startup through the base bootstrap
 * action.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.BLE;

namespace NordeVio.Droid.Bootstrap
{
	public class BlePluginBootstrap
		: MvxPluginBootstrapAction<PluginLoader>
	{
	}
}
