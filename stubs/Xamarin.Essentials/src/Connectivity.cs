// Stands in for Xamarin.Essentials on a host with no device: the network is reachable unless a
// test takes it away by setting NetworkAccess, which raises ConnectivityChanged as a device would.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static NetworkAccess _access = NetworkAccess.Internet;

        /// <summary>
        /// Settable so a test can go offline; a change raises ConnectivityChanged on the main thread.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get => _access;
            set
            {
                if (_access == value)
                    return;
                _access = value;
                var args = new ConnectivityChangedEventArgs(value, ConnectionProfiles);
                MainThread.BeginInvokeOnMainThread(() => ConnectivityChanged?.Invoke(null, args));
            }
        }

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            _access == NetworkAccess.None ? new ConnectionProfile[0] : new[] { ConnectionProfile.WiFi };

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
