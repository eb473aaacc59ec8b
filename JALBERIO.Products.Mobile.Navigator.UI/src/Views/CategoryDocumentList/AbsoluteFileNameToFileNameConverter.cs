/*
 * Turns a bound path or URL string into the bare file name for display. Strings starting with
 * "http" lose their query string and everything up to the last slash, other strings go through
 * Path.GetFileName, and null or empty values pass through unchanged.
 */
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    public class AbsoluteFileNameToFileNameConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            string fileName = (string) value;

            if (!string.IsNullOrEmpty(fileName))
            {
                if (fileName.StartsWith("http"))
                {
                    // in case the file name has query string parameters and is not a real file type

                    var urlWithoutQueryString = Regex.Replace(fileName, @"\?.*", "");
                    urlWithoutQueryString = Regex.Replace( urlWithoutQueryString, @"http(.*)/(.*)", "$2",RegexOptions.IgnoreCase);

                    if (!string.IsNullOrEmpty(urlWithoutQueryString))
                    {
                        return urlWithoutQueryString;
                    }

                    // Reached when the URL ends in a slash and nothing follows it.
                    return fileName;
                }

                return Path.GetFileName((string)value);
            }

            return value;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
