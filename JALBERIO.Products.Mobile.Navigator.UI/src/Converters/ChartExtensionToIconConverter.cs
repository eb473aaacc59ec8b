/*
 * Binding converter that turns a file name into a FontAwesome icon: PDFs get the PDF icon, png,
 * jpg and jpeg files get the chart icon, and every other name gets the generic file icon.
 */
using System;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using Xamarin.Forms;
using Constants = JALBERIO.Products.Mobile.Navigator.UI.Constants;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    public class ChartExtensionToIconConverter: IValueConverter
    {
        public const string pdf = "pdf";
        public const string png = "png";
        public const string jpg = "jpg";
        public const string jpeg = "jpeg";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-string values become empty here and skip the lookup, so null or non-string input
            // is returned unchanged.
            var filename = value is string ? value.ToString() : string.Empty;
            if (!string.IsNullOrWhiteSpace(filename))
            {
                // The extension is the lowercased text after the last dot, so "Q1.Sales.PNG"
                // yields "png". A name with no dot yields the whole name, so "report" gets the
                // generic icon.
                var extension = filename
                    .ToLower()
                    .Split('.')
                    .ToList()
                    .Last()
                    .ToLower();

                switch (extension)
                {
                    case pdf: return FontAwesomeIcon.FilePdf;
                    case png:
                    case jpg:
                    case jpeg: return FontAwesomeIcon.ChartBar;
                    default: return FontAwesomeIcon.FileAlt;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
