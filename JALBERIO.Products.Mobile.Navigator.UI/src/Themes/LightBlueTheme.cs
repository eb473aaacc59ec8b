using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Themes.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    /// <summary>
    /// Light blue variant of the app theme. It mirrors GreenTheme line for line except for the
    /// name, the navigation bar colour and the secondary background colour. Sizes come from
    /// ThemeConstants, and the derived font sizes grow in steps of 4: with a large size of 16,
    /// ExtraLarge is 20 and Quaternary is 24.
    /// </summary>
    public class LightBlueTheme : IThemeDefinition
    {
        #region Private Members

        /// <summary>
        /// Same grey values as in GreenTheme, kept as a separate copy; editing them here leaves the
        /// green theme unchanged.
        /// </summary>
        static Color DarkGray = Color.FromRgb(129, 129, 129);
        /// <summary>
        /// Separator grey with the RGB equivalent of "#DFDFDF". Keep it in step with the very light
        /// text colour if the two should match.
        /// </summary>
        static Color PrimaryGray = Color.FromRgb(223, 223, 223);
        /// <summary>
        /// Tab bar background. It matches the "#f7f7f7" header colour only by having the same
        /// value.
        /// </summary>
        static Color LightGray = Color.FromRgb(247, 247, 247);
        /// <summary>
        /// Selected-tab blue. It is fixed and does not follow this theme's teal bar or secondary
        /// colours.
        /// </summary>
        static Color PrimaryBlue = Color.FromRgb(0, 85, 168);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the theme.
        /// </summary>
        public string ThemeName => "Light Blue";

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default.
        /// </summary>
        /// <value><c>true</c> if this instance is default; otherwise, <c>false</c>.</value>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets the color of the navigation bar.
        /// </summary>
        public Color NavigationBarColor => Color.FromHex("#1B9F95"); // Light-ish blue

        /// <summary>
        /// Gets the color of the navigation bar text.
        /// </summary>
        public Color NavigationBarTextColor => Color.White;

        /// <summary>
        /// Gets the color of the primary background.
        /// </summary>
        public Color PrimaryBackgroundColor => Color.White;

        /// <summary>
        /// Gets the color of the secondary background.
        /// </summary>
        public Color SecondaryBackgroundColor => Color.FromHex("#2CBCB1");

        /// <summary>
        /// Gets the color of the primary text.
        /// </summary>
        public Color PrimaryTextColor => Color.FromHex("#616161");

        /// <summary>
        /// Gets the color of the secondary text.
        /// </summary>
        public Color SecondaryTextColor => Color.FromHex("#8E8E8E");

        /// <summary>
        /// Gets the color of the very light text.
        /// </summary>
        public Color VeryLightTextColor => Color.FromHex("#DFDFDF");

        /// <summary>
        /// Gets the color of the reverse primary text.
        /// </summary>
        public Color ReversePrimaryTextColor => Color.White;

        /// <summary>
        /// Gets the color of the reverse secondary text.
        /// </summary>
        public Color ReverseSecondaryTextColor => Color.White;

        /// <summary>
        /// Gets the color of the entry field background.
        /// </summary>
        public Color EntryFieldBackgroundColor => Color.White;

        /// <summary>
        /// Gets the color of the entry placeholder.
        /// </summary>
        public Color EntryPlaceholderColor => Color.FromHex("#DFDFDF");

        /// <summary>
        /// Gets the color of the switch on.
        /// </summary>
        public Color SwitchOnColor => Color.Green;

        /// <summary>
        /// Gets the color of the slider minimum track.
        /// </summary>
        public Color SliderMinimumTrackColor => SecondaryBackgroundColor;

        /// <summary>
        /// Gets the color of the slider maximum track.
        /// </summary>
        public Color SliderMaximumTrackColor => VeryLightTextColor;

        /// <summary>
        /// Gets the button background color.
        /// </summary>
        public Color ButtonBackgroundColor => Color.FromHex("#faa51a");

        /// <summary>
        /// Gets the backgroundless button text color.
        /// </summary>
        public Color BackgroundlessButtonTextColor => Color.FromHex("#faa51a");

        /// <summary>
        /// Gets the list view header background color.
        /// </summary>
        public Color ListViewHeaderBackgroundColor => Color.FromHex("#f7f7f7");

        /// <summary>
        /// Gets the size of the large font.
        /// </summary>
        public double LargeFontSize => ThemeConstants.LargeFontSize;

        /// <summary>
        /// Gets the size of the primary font.
        /// </summary>
        public double PrimaryFontSize => ThemeConstants.PrimaryFontSize;

        /// <summary>
        /// Gets the size of the secondary font.
        /// </summary>
        public double SecondaryFontSize => ThemeConstants.SecondaryFontSize;

        /// <summary>
        /// Gets the size of the tertiary font.
        /// </summary>
        public double TertiaryFontSize => ThemeConstants.TertiaryFontSize;

        /// <summary>
        /// Gets the normal height of the button request.
        /// </summary>
        public double NormalButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.NormalButtonHeightRequest_IOS : ThemeConstants.NormalButtonHeightRequest_Android;

        /// <summary>
        /// Gets the height of the large button request.
        /// </summary>
        public double LargeButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.LargeButtonHeightRequest_iOS : ThemeConstants.LargeButtonHeightRequest_Android;

        /// <summary>
        /// Gets the height of the link button request.
        /// </summary>
        public double LinkButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.LinkButtonHeightRequest_iOS : ThemeConstants.LargeButtonHeightRequest_Android;

        /// <summary>
        /// Tab bar background color
        /// </summary>
        public Color TabBarBackgroundColor => LightGray;

        /// <summary>
        /// Gets the selected tab text color.
        /// </summary>
        public Color SelectedTabTextColor => PrimaryBlue;

        /// <summary>
        /// Gets the selected tab image color.
        /// </summary>
        public Color SelectedTabImageColor => PrimaryBlue;

        /// <summary>
        /// Gets the unselected tab text and image color.
        /// </summary>
        public Color UnselectedTabTextAndImageColor => DarkGray;

        /// <summary>
        /// Gets the color of the list view separator.
        /// </summary>
        public Color ListViewSeparatorColor => PrimaryGray;

        /// <summary>
        /// Gets the color of the button text.
        /// </summary>
        public Color ButtonTextColor => Color.White;

        /// <summary>
        /// Gets the color of the selected view cell background.
        /// </summary>
        public Color SelectedViewCellBackgroundColor => Color.FromHex("#D9D9D9");

        /// <summary>
        /// Gets the color of the disclosure.
        /// </summary>
        public Color DisclosureColor => Color.FromHex("#C0C0C0");

        /// <summary>
        /// Gets the color of the list view background.
        /// </summary>
        public Color ListViewBackgroundColor => PrimaryBackgroundColor;

        /// <summary>
        /// Gets the color of the view cell background.
        /// </summary>
        public Color ViewCellBackgroundColor => PrimaryBackgroundColor;

        /// <summary>
        /// Font size for growing text slider.
        /// </summary>
        /// <value> Font Size for ExtraLargeText.</value>
        public double ExtraLargeFontSize => LargeFontSize + 4;

        /// <summary>
        /// Gets the size of the quaternary font.
        /// </summary>
        public double QuaternaryFontSize => ExtraLargeFontSize + 4;

        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Gets the app specific theme properties.
        /// </summary>
        public ResourceDictionary AppSpecificThemeProperties { get; set; } = new ResourceDictionary();
    }
}
