using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    /// <summary>
    /// Interface to update the device preference.
    /// </summary>
    /// <remarks>
    /// This Interface provide the functionality to get the update the device.
    /// </remarks>
    public interface IUpdatePopup
    {
        /// <summary>
        /// Get user preference.
        /// </summary>
        Task<bool> GetUserPreference();
    }
}
