/*
 * Contract exposing the name of the platform the app runs on.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    public interface IPlatformHelper
    {
        string CurrentPlatform { get; }
    }
}
