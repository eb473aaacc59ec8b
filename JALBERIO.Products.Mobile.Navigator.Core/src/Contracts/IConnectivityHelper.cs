/*
 * Contract exposing whether a network connection is currently available.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    public interface IConnectivityHelper
    {
        bool IsNetworkConnected { get; }
    }
}
