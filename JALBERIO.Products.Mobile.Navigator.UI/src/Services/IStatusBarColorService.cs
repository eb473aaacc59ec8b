using JALBERIO.Products.Mobile.Navigator.UI.Enum;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    /// <summary>
    /// Interface to provide the the change in status bar.
    /// </summary>
    /// <remarks>
    /// The purpose of this interface is to provide the control over statusbar using different format.
    /// </remarks>
    public interface IStatusBarColorService
    {
        /// <summary>
        /// Changing the color and theme of status bar.
        /// </summary>
        /// <param name="color">The provided color needs to changed</param>
        /// <param name="theme">The provided theme needs to changed</param>
        void SetStatusBarColor(Color color, Theme theme = Theme.Default);
    }
}
