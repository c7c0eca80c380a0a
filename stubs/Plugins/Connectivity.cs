// Stands in for Plugin.Connectivity (Xam.Plugin.Connectivity): CrossConnectivity.IsSupported, Current.IsConnected, Dispose.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity : IDisposable
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        private static IConnectivity _current;

        public static bool IsSupported => true;

        public static IConnectivity Current => _current ?? (_current = new ConnectivityImplementation());

        /// <summary>Drops the current instance; the next Current makes a new one.</summary>
        public static void Dispose()
        {
            _current?.Dispose();
            _current = null;
        }
    }

    /// <summary>
    /// Connected when this machine has a network up, or when the phone is on the simulated Wi-Fi
    /// (POOL_WIFI_SSID set: the controller stand-ins serve on loopback).
    /// </summary>
    internal class ConnectivityImplementation : IConnectivity
    {
        public bool IsConnected =>
            NetworkInterface.GetIsNetworkAvailable()
            || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("POOL_WIFI_SSID"));

        public void Dispose()
        {
        }
    }
}
