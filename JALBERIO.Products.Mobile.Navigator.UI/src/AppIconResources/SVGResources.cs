using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.AppIconResources
{
    /// <summary>
    /// Defines and manages resources the SVG icons the app.
    /// </summary>
    public static class SVGResources
    {
        /// <summary>
        /// Gets path to the directory containing all the SVG icon files.
        /// </summary>
        public static readonly string ResourcePath = "JALBERIO.Products.Mobile.Navigator.UI.AppIconResources.SVG.";

        /// <summary>
        /// Gets path to the directory containing all the SVG icon files with convert embedded resource.
        /// </summary>
        public static readonly string Path = "resource://JALBERIO.Products.Mobile.Navigator.UI.AppIconResources.SVG.";

        /// <summary>
        /// Gets the path and filename of the dark home SVG icon.
        /// </summary>
        public static readonly string DarkHomeIcon = $"{Path}DarkHome.svg";

        /// <summary>
        /// Gets the icon for the Home screen by combining the path and filename "LightHome.svg".
        /// </summary>
        public static readonly string LightHomeIcon = $"{Path}LightHome.svg";

        /// <summary>
        /// Gets path and filename of the dark Unit Information SVG icon.
        /// </summary>
        public static readonly string DarkUnitInformationIcon = $"{Path}DarkUnitInfo.svg";

        /// <summary>
        /// Gets path and filename of the light unit information SVG icon.
        /// </summary>
        public static readonly string LightUnitInformationIcon = $"{Path}LightUnitInfo.svg";

        /// <summary>
        /// Gets path and filename of the dark contact icon SVG file.
        /// </summary>
        public static readonly string DarkContactIcon = $"{Path}DarkContact.svg";

        /// <summary>
        /// Gets path and filename of the light contact icon SVG file.
        /// </summary>
        public static readonly string LightContactIcon = $"{Path}LightContact.svg";

        /// <summary>
        /// Gets path and filename of the dark company links icon SVG file.
        /// </summary>
        public static readonly string DarkCompanyLinksIcon = $"{Path}DarkLinks.svg";

        /// <summary>
        /// Gets name and path of the light company links icon SVG file.
        /// </summary>
        public static readonly string LightCompanyLinksIcon = $"{Path}LightLinks.svg";

        /// <summary>
        /// Gets path and filename of the dark FAQ icon SVG file.
        /// </summary>
        public static readonly string DarkFAQIcon = $"{Path}DarkFaq.svg";

        /// <summary>
        /// Gets path and filename to the light theme FAQ icon SVG file.
        /// </summary>
        public static readonly string LightFAQIcon = $"{Path}LightFaq.svg";

        /// <summary>
        /// Gets the dark icon for the "About" screen, represented by an SVG file.
        /// </summary>
        public static readonly string DarkAboutIcon = $"{Path}DarkAbout.svg";

        /// <summary>
        /// Gets the icon for the "About" screen, loaded from an SVG file.
        /// </summary>
        public static readonly string LightAboutIcon = $"{Path}LightAbout.svg";

        /// <summary>
        /// Gets the path and filename of the dark theme setting icon SVG file.
        /// </summary>
        public static readonly string DarkSettingIcon = $"{Path}DarkSetting.svg";

        /// <summary>
        /// Provides access to the SVG icon for the "Light Setting" option.
        /// </summary>
        public static readonly string LightSettingIcon = $"{Path}LightSetting.svg";

        /// <summary>
        /// Gets the icon for the dark logout SVG file.
        /// </summary>
        public static readonly string DarkLogoutIcon = $"{Path}DarkLogout.svg";

        /// <summary>
        /// Provides access to the light logout SVG icon.
        /// </summary>
        public static readonly string LightLogoutIcon = $"{Path}LightLogout.svg";

        /// <summary>
        /// Gets the icon used for the Dark JALBERIO theme, represented by a JALBERIO SVG file.
        /// </summary>
        public static readonly string DarkJALBERIOIcon = $"{Path}DarkJALBERIO.svg";

        /// <summary>
        /// Gets the icon for the "Light JALBERIO" theme, loaded from the SVG resources.
        /// </summary>
        public static readonly string LightJALBERIOIcon = $"{Path}LightJALBERIO.svg";

        /// <summary>
        /// Gets the icon for the dark theme SVG file containing sign-in information.
        /// </summary>
        public static readonly string DarkSigninIcon = $"{Path}DarkSignin.svg";

        /// <summary>
        /// Provides access to the light sign-in SVG icon.
        /// </summary>
        public static readonly string LightSigninIcon = $"{Path}LightSignin.svg";

        /// <summary>
        /// Gets the search image for the "Dark Search" icon, represented by an SVG file.
        /// </summary>
        public static readonly string DarkSearchIcon = $"{Path}DarkSearch.svg";

        /// <summary>
        /// Provides access to the path of the light search SVG file.
        /// </summary>
        public static readonly string LightSearchIcon = $"{Path}LightSearch.svg";

        /// <summary>
        /// Gets the icon for the "Full Black JALBERIO" logo, represented by the JALBERIOFullBlack.svg file.
        /// </summary>
        public static readonly string JALBERIOFullBlackIcon = $"{Path}JALBERIOFullBlack.svg";

        /// <summary>
        /// Gets the icon for a right-pointing arrow.
        /// </summary>
        public static readonly string RightArrow = $"{ResourcePath}rightarrow.svg";

        /// <summary>
        /// Gets the resource identifier for the QR code icon.
        /// </summary>
        public static readonly string QRIcon = $"{ResourcePath}qr.svg";

        /// <summary>
        /// Gets the icon for the navigation sign-in screen in light mode.
        /// </summary>
        public static readonly string LightNavSignInIcon = $"{Path}LightNavSignInIcon.svg";

        /// <summary>
        /// Gets the icon for the navigation sign-in screen of the dark theme.
        /// </summary>
        public static readonly string DarkNavSignInIcon = $"{Path}DarkNavSignInIcon.svg";

        /// <summary>
        /// Provides an icon representing an error triangle.
        /// </summary>
        public static readonly string ErrorTriangle = $"{Path}ErrorTriangle.svg";

        /// <summary>
        /// Gets the identifier for the home icon.
        /// </summary>
        public static string HomeIcon => "HomeIcon";

        /// <summary>
        /// Gets the identifier for the unit information icon.
        /// </summary>
        public static string UnitInfoIcon => "UnitInfoIcon";

        /// <summary>
        /// Gets the identifier for the contact icon.
        /// </summary>
        public static string ContactIcon => "ContactIcon";

        /// <summary>
        /// Gets the identifier for the company links icon.
        /// </summary>
        public static string CompanyLinkIcon => "CompanyLinkIcon";

        /// <summary>
        /// Gets the identifier for the FAQ icon.
        /// </summary>
        public static string FAQIcon => "FAQIcon";

        /// <summary>
        /// Gets the icon identifier for the "About" screen.
        /// </summary>
        public static string AboutIcon => "AboutIcon";

        /// <summary>
        /// Gets the setting icon for the settings screen.
        /// </summary>
        public static string SettingIcon => "SettingIcon";

        /// <summary>
        /// Gets the JALBERIO icon identifier.
        /// </summary>
        public static string JALBERIOIcon => "JALBERIOIcon";

        /// <summary>
        /// Gets the icon for the JALBERIO Splash screen.
        /// </summary>
        public static string JALBERIOSplashIcon => "JALBERIOSplashIcon";

        /// <summary>
        /// Retrieves the identifier for the Logout icon.
        /// </summary>
        public static string LogoutIcon => "LogoutIcon";

        /// <summary>
        /// Retrieves the icon for the "Sign In" button.
        /// </summary>
        public static string SignInIcon => "SignInIcon";

        /// <summary>
        /// Gets the icon for the navigation sign-in button.
        /// </summary>
        public static string NavSignInIcon => "NavSignInIcon";

        /// <summary>
        /// Gets the icon used for the search functionality within the application.
        /// </summary>
        public static string SearchIcon => "SearchIcon";
    }
}
