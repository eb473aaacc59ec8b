using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Enum
{
    /// <summary>
    /// This enum defines the constants for the themes.
    /// </summary>
    public enum Theme
    {
        /// <summary>
        /// Default is 0, so an unset Theme, and the default argument of SetStatusBarColor, both
        /// mean Default.
        /// </summary>
        Default,

        DarkTheme,

        LightTheme
    }
}
