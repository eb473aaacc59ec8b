using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    /// <summary>
    /// Interface to Dismiss the keyboard.
    /// </summary>
    /// <remarks>
    /// This Interface is to provide functionality for keyboard to dismiss but this is fore side dismiss all the time when call this interface method.
    /// </remarks>
    public interface IForceKeyboardDismissalService
    {
        /// <summary>
        /// Dismiss Keyboard.
        /// </summary>
        void DismissKeyboard();
    }
}
