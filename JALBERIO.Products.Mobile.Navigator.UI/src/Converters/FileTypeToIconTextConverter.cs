/*
 * Binding converter that maps an extension string, including its leading dot, straight to a
 * FontAwesome icon. Unlike the name-based converters, it does not split the text or change its
 * case.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Services;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    public class FileTypeToIconTextConverter : global::Xamarin.Forms.IValueConverter
    {
        /// <summary>
        /// Keys include the dot and are matched case-sensitively, so ".JPG" or "jpg" get the
        /// generic file icon.
        /// </summary>
        private const string JpgExt = ".jpg";
        private const string PngExt = ".png";
        private const string GidExt = ".gif";
        private const string JpegExt = ".jpeg";
        private const string CsvExt = ".csv";
        private const string DocExt = ".doc";
        private const string PdfExt = ".pdf";


        public object Convert(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            // Null is returned as null, before the string cast.
            if (value is null)
                return value;

            // A non-null value that is not a string makes this cast throw InvalidCastException.
            switch ((string)value)
            {
                case JpgExt:
                case PngExt:
                case GidExt:
                case JpegExt:
                    return FontAwesomeIcon.FileImage;
                  
                case CsvExt:
                    return FontAwesomeIcon.FileCSV;
                  
                case DocExt:
                    return FontAwesomeIcon.FileWord;
                 
                case PdfExt:
                    return FontAwesomeIcon.PdfImage;
                  
                default:
                    return FontAwesomeIcon.FileAlt;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
