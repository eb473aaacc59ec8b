/*
 * Supplies fixed dark colors as hex values and takes font sizes and button heights from
 * ThemeConstants. Each read of a button height picks the iOS or Android constant from
 * Device.RuntimePlatform. Several members are derived from others instead of fixed, so a subclass
 * that overrides a base value moves its dependents too. Nothing is cached, and every property
 * builds its value on each get.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Themes.Models
{
    /// <summary>
    /// The framework's dark theme; apps derive from it and override what differs.
    /// </summary>
    public class DarkTheme : IThemeDefinition
    {
        /// <summary>
        /// Virtual, so a derived theme can report its own name while inheriting all colors and
        /// sizes.
        /// </summary>
        public virtual string ThemeName => "Dark";

        public virtual bool IsActive { get; set; }

        public virtual bool IsDefault { get; set; }

        /// <summary>
        /// Each instance starts with its own empty dictionary, so it is not null unless something
        /// sets null.
        /// </summary>
        public virtual ResourceDictionary AppSpecificThemeProperties { get; set; } = new ResourceDictionary();

        public virtual Color BackgroundlessButtonTextColor => Color.FromHex("#4FC3F7");

        public virtual Color ButtonBackgroundColor => Color.FromHex("#0288D1");

        public virtual Color ButtonTextColor => Color.White;

        public virtual Color DisclosureColor => Color.FromHex("#9E9E9E");

        public virtual Color EntryFieldBackgroundColor => Color.FromHex("#303030");

        public virtual Color EntryPlaceholderColor => Color.FromHex("#757575");

        /// <summary>
        /// Follows PrimaryBackgroundColor, as ViewCellBackgroundColor does, so overriding only
        /// PrimaryBackgroundColor changes all three.
        /// </summary>
        public virtual Color ListViewBackgroundColor => PrimaryBackgroundColor;

        public virtual Color ListViewHeaderBackgroundColor => Color.FromHex("#2C2C2C");

        public virtual Color ListViewSeparatorColor => Color.FromHex("#424242");

        public virtual Color NavigationBarColor => Color.FromHex("#1F1F1F");

        public virtual Color NavigationBarTextColor => Color.White;

        public virtual Color PrimaryBackgroundColor => Color.FromHex("#121212");

        public virtual Color PrimaryTextColor => Color.FromHex("#E0E0E0");

        public virtual Color ReversePrimaryTextColor => Color.Black;

        public virtual Color ReverseSecondaryTextColor => Color.FromHex("#424242");

        public virtual Color SecondaryBackgroundColor => Color.FromHex("#1E1E1E");

        public virtual Color SecondaryTextColor => Color.FromHex("#A0A0A0");

        public virtual Color SelectedTabImageColor => Color.FromHex("#4FC3F7");

        public virtual Color SelectedTabTextColor => Color.FromHex("#4FC3F7");

        public virtual Color SelectedViewCellBackgroundColor => Color.FromHex("#333333");

        public virtual Color SliderMaximumTrackColor => Color.FromHex("#616161");

        /// <summary>
        /// Both slider minimum track and switch follow the button background, and
        /// TabBarBackgroundColor likewise follows NavigationBarColor.
        /// </summary>
        public virtual Color SliderMinimumTrackColor => ButtonBackgroundColor;

        public virtual Color SwitchOnColor => ButtonBackgroundColor;

        public virtual Color TabBarBackgroundColor => NavigationBarColor;

        public virtual Color UnselectedTabTextAndImageColor => Color.FromHex("#9E9E9E");

        public virtual Color VeryLightTextColor => Color.FromHex("#616161");

        public virtual Color ViewCellBackgroundColor => PrimaryBackgroundColor;

        public virtual double LargeFontSize => ThemeConstants.LargeFontSize;

        /// <summary>
        /// Each step adds 4: with a LargeFontSize of 20, ExtraLargeFontSize is 24 and
        /// QuaternaryFontSize is 28.
        /// </summary>
        public virtual double ExtraLargeFontSize => LargeFontSize + 4;

        public virtual double QuaternaryFontSize => ExtraLargeFontSize + 4;

        public virtual double PrimaryFontSize => ThemeConstants.PrimaryFontSize;

        public virtual double SecondaryFontSize => ThemeConstants.SecondaryFontSize;

        public virtual double TertiaryFontSize => ThemeConstants.TertiaryFontSize;

        /// <summary>
        /// Any platform other than iOS, not only Android, gets the Android constant.
        /// </summary>
        public virtual double NormalButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.NormalButtonHeightRequest_IOS : ThemeConstants.NormalButtonHeightRequest_Android;

        public virtual double LargeButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.LargeButtonHeightRequest_iOS : ThemeConstants.LargeButtonHeightRequest_Android;

        public virtual double LinkButtonHeightRequest => Device.RuntimePlatform == Device.iOS ? ThemeConstants.LinkButtonHeightRequest_iOS : ThemeConstants.NormalButtonHeightRequest_Android;
    }
}
