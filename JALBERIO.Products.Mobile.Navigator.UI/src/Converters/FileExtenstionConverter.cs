/*
 * Binding converter that maps a file name to a FontAwesome icon by its extension. It covers PDF,
 * CSV, images, Word, Excel, PowerPoint, video and archive files. The extension is the lowercased
 * text after the last dot, and unknown extensions fall back to the generic file icon.
 */
using System;
using System.Linq;
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using Xamarin.Forms;
using Constants = JALBERIO.Products.Mobile.Navigator.UI.Constants;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    public class FileExtenstionConverter: IValueConverter
    {
        /// <summary>
        /// The extension is lowercased before matching, so these keys must stay lowercase or they
        /// will never match.
        /// </summary>
        public const string pdf = "pdf";
        public const string csv = "csv";
        public const string png = "png";
        public const string jpg = "jpg";
        public const string jpeg = "jpeg";
        public const string pkg = "pkg";
        public const string doc = "doc";
        public const string docx = "docx";
        public const string xls = "xls";
        public const string xlsx = "xlsx";
        public const string ppt = "ppt";
        public const string pptx = "pptx";
        public const string mp4 = "mp4";
        public const string mkv = "mkv";
        public const string rar = "rar";
        public const string zip = "zip";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-string input becomes empty, skips the switch and is returned unchanged below.
            var filename = value is string ? value.ToString() : string.Empty;
            if (!string.IsNullOrWhiteSpace(filename))
            {
                // Worked example: "Minutes.v2.DOCX" is lowercased and split into "minutes", "v2"
                // and "docx". The last part, "docx", selects the Word icon.
                var extension = filename
                    .ToLower()
                    .Split('.')
                    .ToList()
                    .Last()
                    .ToLower();

                switch (extension)
                {
                    case pdf:
                        return FontAwesomeIcon.FilePdf;
                    case csv: return FontAwesomeIcon.FileCSV;
                    case png:
                    case jpg:
                    case jpeg:
                        return FontAwesomeIcon.FileImage;
                
                    // pkg is mapped on purpose to the same generic icon as the default case.
                    case pkg:
                        return FontAwesomeIcon.FileAlt;
                
                    case doc : 
                    case docx :
                        return FontAwesomeIcon.FileWord;

                    case xls : 
                    case xlsx :
                        return FontAwesomeIcon.FileExcel;

                    case ppt: 
                    case pptx :
                        return FontAwesomeIcon.FilePowerPoint;
                
                    case mkv : 
                    case mp4 :
                        return FontAwesomeIcon.FileVideo;
                    case rar :
                    case zip:
                        return FontAwesomeIcon.FileArchive;
                    // Names without a dot also land here, because the whole name becomes the
                    // "extension". For example, "readme" gets the generic icon.
                    default: return FontAwesomeIcon.FileAlt;
                }
            }
            // Null, non-string and whitespace-only input are passed through as they are.
            return value;
        }

        /// <summary>
        /// Gives the bound value back unchanged; it does not turn an icon back into a file name.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
