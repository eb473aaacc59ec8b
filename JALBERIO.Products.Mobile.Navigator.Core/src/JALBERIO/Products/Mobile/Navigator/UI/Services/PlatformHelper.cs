/*
 * Reports the running platform name from Xamarin.Forms Device.RuntimePlatform.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    public class PlatformHelper : Core.Contracts.IPlatformHelper
    {
        public string CurrentPlatform => Device.RuntimePlatform;
    }
}
