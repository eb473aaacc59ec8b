/*
 * Fixed font sizes that step down by two, from 16 to 10, and button heights. Each Android height
 * is the iOS height plus four: 40 against 44, and 50 against 54. Link buttons have an iOS height
 * only.
 */
namespace JALBERIO.Core.Mobile.UI.Themes.Models
{
    /// <summary>
    /// Font sizes and control heights shared by every theme.
    /// </summary>
    public static class ThemeConstants
    {
        public const double LargeFontSize = 16;
        public const double PrimaryFontSize = 14;
        public const double SecondaryFontSize = 12;
        public const double TertiaryFontSize = 10;
        public const double NormalButtonHeightRequest_IOS = 40;
        public const double NormalButtonHeightRequest_Android = 44;
        public const double LargeButtonHeightRequest_iOS = 50;
        public const double LargeButtonHeightRequest_Android = 54;
        public const double LinkButtonHeightRequest_iOS = 30;
    }
}
