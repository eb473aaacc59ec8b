/*
 * Turns a menu tile's title text into the name of an image resource for a Xamarin.Forms binding.
 * For most titles it picks between two names by checking Device.RuntimePlatform, so each platform
 * gets its own resource. Titles are matched exactly and case-sensitively, and unknown titles get
 * an empty string. The reverse direction does no mapping and hands the value back unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
    /// <summary>
    /// Unit Home Image Converter
    /// </summary>
    public class UnitHomeImageConverter : IValueConverter
    {
        /// <summary>
        /// Forward Converter
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws InvalidCastException if the bound value is not a string, while a
            // null string matches no case and falls through to the default.
            switch ((string)value)
            {
                // Product Details
                case "Product Details":
                    // The platform check is an exact comparison with "iOS", so any other platform
                    // gets the second name; for example, "Product Details" on Android yields
                    // "ic_description_black_36dp".
                    return Device.RuntimePlatform == $"iOS" ? "ic_description_36pt" : "ic_description_black_36dp";

                // Product Features
                case "Product Features":
                    return Device.RuntimePlatform == $"iOS" ? "ic_format_list_bulleted_36pt" : "ic_format_list_bulleted_black_36dp";

                // Product Videos
                case "Product Videos":
                    return Device.RuntimePlatform == $"iOS" ? "ic_video_library_36pt" : "ic_video_library_black_36dp";

                // Product Original Order
                case "Original Order":
                    // This title returns one name with no platform check, so every platform gets
                    // the same resource.
                    return "financial_document";

                // Product Parts
                case "Parts":
                    return Device.RuntimePlatform == $"iOS" ? "baseline_build_black_36pt" : "baseline_build_black_36";

                // Startup Sheets
                case "Startup Sheets":
                    return Device.RuntimePlatform == $"iOS" ? "clipboard-check" : "ic_clipboard_check_black_36dp";

                // Warranty
                case "Warranty":
                    return Device.RuntimePlatform == $"iOS" ? "ic_warranty_36pt" : "ic_warranty_black_36dp";

                // Controls
                case "Controls":
                    return Device.RuntimePlatform == $"iOS" ? "book-open-variant" : "ic_book_open_variant_black_36dp";

                // Upload/Download
                case "Upload/Download":
                    return Device.RuntimePlatform == $"iOS" ? "ic_file_download_36pt" : "ic_file_download_black_36dp";

                // Literature
                case "Literature":
                    // Like Original Order, this returns one name on every platform.
                    return "ic_file_document_box_multiple_black_36dp";

                // Contacts
                case "Contacts":
                    return Device.RuntimePlatform == $"iOS" ? "baseline_phone_black_36pt" : "baseline_phone_black_36";

                // Unit Health
                case "Connected Data":
                    return Device.RuntimePlatform == $"iOS" ? "ic_chart_bar_black_36pt" : "ic_chart_bar_black_36pt";

                // Solutions
                case "Solutions":
                    // On any platform other than iOS this case returns null, not a resource name
                    // or the default's empty string.
                    return Device.RuntimePlatform == $"iOS" ? "lightbulb_on_36pt" : null;

                // Virtual Model
                case "Virtual Model":
                    return "virtual_reality_black_36pt";

                // Otherwise
                default:
                    // Titles not listed above, including null or differently cased text, end here
                    // with an empty image name.
                    return "";
            }
        }

        /// <summary>
        /// Reverse Converter
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value comes back as it is, so a two-way binding would write back an image name
            // rather than a title.
            return value;
        }
    }
}
