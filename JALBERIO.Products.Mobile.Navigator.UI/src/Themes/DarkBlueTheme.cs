/*
 * Supplies the fixed colors, font sizes and button heights for the Dark Blue theme through the
 * IThemeDefinition contract. Most colors are hex or named values, but several read other
 * properties, ThemeConstants or the private static colors, so changing one source value changes
 * every property that reads it. Button heights choose an iOS or Android constant from
 * Device.RuntimePlatform on each read, and three settable members hold per-instance state.
 */
using Xamarin.Forms;
using JALBERIO.Core.Mobile.Framework.Contracts;
using Newtonsoft.Json;
using System.Collections.Generic;
using JALBERIO.Core.Mobile.UI.Themes.Models;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    /// <summary>
    /// DarkBlueTheme - List of styles to be used when DarkBlue theme is selected by User
    /// </summary>
    public class DarkBlueTheme : IThemeDefinition
    {
        public string ThemeName => "Dark Blue";
        /// <summary>
        /// These are expression-bodied, so each color is built again on every read rather than
        /// stored.
        /// </summary>
        public Color NavigationBarColor => Color.FromHex("#0080B6");
        public Color NavigationBarTextColor => Color.White;
        public Color PrimaryBackgroundColor => Color.White;
        public Color SecondaryBackgroundColor => Color.FromHex("#00BBE3");
        public Color PrimaryTextColor => Color.FromHex("#616161");
        public Color SecondaryTextColor => Color.FromHex("#8E8E8E");
        public Color VeryLightTextColor => Color.FromHex("#DFDFDF");
        public Color ReversePrimaryTextColor => Color.White;
        public Color ReverseSecondaryTextColor => Color.White;
        public Color EntryFieldBackgroundColor => Color.White;
        public Color EntryPlaceholderColor => Color.FromHex("#DFDFDF");
        public Color SwitchOnColor => Color.FromHex("#FDBC38");
        /// <summary>
        /// The slider track colors reuse SecondaryBackgroundColor and VeryLightTextColor, so
        /// editing those also restyles sliders.
        /// </summary>
        public Color SliderMinimumTrackColor => SecondaryBackgroundColor;
        public Color SliderMaximumTrackColor => VeryLightTextColor;
        public Color ButtonBackgroundColor => Color.FromHex("#FDBC38");
        public Color BackgroundlessButtonTextColor => Color.FromHex("#FDBC38");
        public Color ListViewHeaderBackgroundColor => Color.FromHex("#f7f7f7");
        public double LargeFontSize => ThemeConstants.LargeFontSize;
        public double PrimaryFontSize => ThemeConstants.PrimaryFontSize;
        public double SecondaryFontSize => ThemeConstants.SecondaryFontSize;
        public double TertiaryFontSize => ThemeConstants.TertiaryFontSize;
        /// <summary>
        /// This is checked on every read: iOS gets the iOS constant, and any other platform gets
        /// the Android one.
        /// </summary>
        public double NormalButtonHeightRequest
        {
            get
            {
                return Device.RuntimePlatform == Device.iOS ? ThemeConstants.NormalButtonHeightRequest_IOS : ThemeConstants.NormalButtonHeightRequest_Android;
            }
        }

        public double LargeButtonHeightRequest 
        { 
            get 
            {
                return Device.RuntimePlatform == Device.iOS ? ThemeConstants.LargeButtonHeightRequest_iOS : ThemeConstants.LargeButtonHeightRequest_Android ;
            } 
        }

        public double LinkButtonHeightRequest
        { 
            get 
            { 
                return Device.RuntimePlatform == Device.iOS ? ThemeConstants.LinkButtonHeightRequest_iOS : ThemeConstants.LargeButtonHeightRequest_Android; 
            } 
        }

        /// <summary>
        /// These read the private static colors declared at the end of the class, which are set
        /// before the type is first used.
        /// </summary>
        public Color ListViewSeparatorColor => PrimaryGray;
        public Color TabBarBackgroundColor => LightGray;
        public Color SelectedTabTextColor => PrimaryBlue;

        public Color SelectedTabImageColor => PrimaryBlue;
        public Color UnselectedTabTextAndImageColor => DarkGray;

        public Color ButtonTextColor => Color.White;
        public Color SelectedViewCellBackgroundColor => Color.FromHex("#D9D9D9");

        public Color DisclosureColor => Color.FromHex("#C0C0C0");

        /// <summary>
        /// List and cell backgrounds follow PrimaryBackgroundColor, so they change along with it.
        /// </summary>
        public Color ListViewBackgroundColor => PrimaryBackgroundColor;

        public Color ViewCellBackgroundColor => PrimaryBackgroundColor;

        /// <summary>
        /// Each size steps up by 4 from the one before it: a LargeFontSize of 20 gives 24 here and
        /// 28 for QuaternaryFontSize.
        /// </summary>
        public double ExtraLargeFontSize => LargeFontSize + 4;

        public double QuaternaryFontSize => ExtraLargeFontSize + 4;

        /// <summary>
        /// Both flags start true and can be reassigned by callers.
        /// </summary>
        public bool IsActive { get; set; } = true;

        public bool IsDefault { get; set; } = true;

        /// <summary>
        /// Each instance starts with its own empty dictionary for extra app resources.
        /// </summary>
        public ResourceDictionary AppSpecificThemeProperties { get; set; } = new ResourceDictionary();

        /// <summary>
        /// These are static, so one set of values is shared by every DarkBlueTheme instance.
        /// </summary>
        private static Color DarkGray = Color.FromRgb(129, 129, 129);

        private static Color PrimaryGray= Color.FromRgb(223, 223, 223);
        private static Color LightGray= Color.FromRgb(247, 247, 247);

        private static Color PrimaryBlue = Color.FromRgb(0, 85, 168);
    }
}
