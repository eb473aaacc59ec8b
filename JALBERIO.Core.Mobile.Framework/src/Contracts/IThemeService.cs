/*
 * Declares a theme service and the theme shape it serves. IThemeService exposes the available
 * themes and the current one, receives the IApplication in Initialize, switches themes through
 * SetCurrentTheme and keeps an integer font offset. IThemeDefinition names a theme and has
 * settable IsActive and IsDefault flags and a settable ResourceDictionary. Its other members are
 * read-only colors and double sizes for buttons, text, lists, tabs, sliders and the navigation
 * bar.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IThemeService
    {
        IEnumerable<IThemeDefinition> Themes { get; }

        IThemeDefinition CurrentTheme { get; }

        void Initialize(IApplication application);

        void SetCurrentTheme(IThemeDefinition theme);

        int GetFontOffset();

        void SetFontOffset(int offSet);
    }

    /// <summary>
    /// DarkTheme implements this with virtual members and derives several values from others, so
    /// overriding PrimaryBackgroundColor there also moves ListViewBackgroundColor and
    /// ViewCellBackgroundColor.
    /// </summary>
    public interface IThemeDefinition
    {
        string ThemeName { get; }

        bool IsActive { get; set; }

        bool IsDefault { get; set; }

        ResourceDictionary AppSpecificThemeProperties { get; set; }

        Color BackgroundlessButtonTextColor { get; }

        Color ButtonBackgroundColor { get; }

        Color ButtonTextColor { get; }

        Color DisclosureColor { get; }

        Color EntryFieldBackgroundColor { get; }

        Color EntryPlaceholderColor { get; }

        Color ListViewBackgroundColor { get; }

        Color ListViewHeaderBackgroundColor { get; }

        Color ListViewSeparatorColor { get; }

        Color NavigationBarColor { get; }

        Color NavigationBarTextColor { get; }

        Color PrimaryBackgroundColor { get; }

        Color PrimaryTextColor { get; }

        Color ReversePrimaryTextColor { get; }

        Color ReverseSecondaryTextColor { get; }

        Color SecondaryBackgroundColor { get; }

        Color SecondaryTextColor { get; }

        Color SelectedTabImageColor { get; }

        Color SelectedTabTextColor { get; }

        Color SelectedViewCellBackgroundColor { get; }

        Color SliderMaximumTrackColor { get; }

        Color SliderMinimumTrackColor { get; }

        Color SwitchOnColor { get; }

        Color TabBarBackgroundColor { get; }

        Color UnselectedTabTextAndImageColor { get; }

        Color VeryLightTextColor { get; }

        Color ViewCellBackgroundColor { get; }

        /// <summary>
        /// In DarkTheme each of these three grows by 4 from LargeFontSize, so QuaternaryFontSize is
        /// the largest of them, not a small size.
        /// </summary>
        double ExtraLargeFontSize { get; }

        double LargeButtonHeightRequest { get; }

        double LargeFontSize { get; }

        double LinkButtonHeightRequest { get; }

        double NormalButtonHeightRequest { get; }

        double PrimaryFontSize { get; }

        double QuaternaryFontSize { get; }

        double SecondaryFontSize { get; }

        double TertiaryFontSize { get; }
    }
}
