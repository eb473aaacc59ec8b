/*
 * Reports the network as connected only when Xamarin.Essentials sees full internet access, not
 * local or limited access.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    public class ConnectivityHelper : IConnectivityHelper
    {
        public bool IsNetworkConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
