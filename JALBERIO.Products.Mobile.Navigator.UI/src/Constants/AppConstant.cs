using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Constants
{
    /// <summary>
    /// This class holds a set of constants.
    /// </summary>
    public static class AppConstant
    {
        /// <summary>
        /// The static readonly string constant representing the preference key for the theme setting.
        /// </summary>
        public static readonly string ThemeKey = "ThemeKey";

        /// <summary>
        /// Gets or sets the Android App Center Analytics API key.
        /// This property stores the API key used to authenticate with the Android App Center Analytics service.
        /// </summary>
        public static string AndroidAppCenterAnalyticskey { get; set; }

        /// <summary>
        /// Gets or sets the iOS App Center analytics API key.
        /// This property stores the key used to authenticate the app with Microsoft App Center for analytics tracking on iOS devices.
        /// </summary>
        public static string IOSAppCenterAnalyticskey { get; set; }
    }
}
