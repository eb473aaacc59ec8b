/*
 * Declares a value converter that turns a file name into a short file-type key by its extension,
 * plus a view cell whose constructor only loads its XAML.
 */
using System;
using System.IO;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Themes.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
	public class FileNameExtensionToImageConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Application.Current must be the App class, or this cast throws.
			var temp = (App)Application.Current;
			var globalThemeService = temp.ThemeServiceInstance;
			// A null value passes the string cast, gives a null extension and returns null. A
			// non-string value throws on the cast. A name with no extension gives an empty string,
			// which reaches the default case.
			var path = Path.GetExtension((string) value);
			if (path == null) {
				return null;
			}
			// Matching ignores case through ToLower, so "Plan.DWG" gives ".dwg" and returns "cad".
			// Several extensions share one key, for example .docx maps to doc and .xlsx maps to
			// xls.
			switch (path.ToLower()) {
				case ".cad":
					var themeNameCad = globalThemeService.CurrentTheme.ThemeName;
					return "cad";
				case ".dwg":
					return "cad"; 
				case ".dxf":
					return "cad";
				case ".doc": 
					var themeNameDoc = globalThemeService.CurrentTheme.ThemeName;
					return "doc";
				case ".docx":
					var themeNameDocx = globalThemeService.CurrentTheme.ThemeName;
					return "doc";
				case ".gif": 
					var themeNameGif = globalThemeService.CurrentTheme.ThemeName;
					return "gif";
				case ".jpg": 
					var themeNameJpg = globalThemeService.CurrentTheme.ThemeName;
					return "jpg";
				case ".pdf": 
					var themeNamePdf = globalThemeService.CurrentTheme.ThemeName;
					return "pdf";
				case ".png": 
					var themeNamePng = globalThemeService.CurrentTheme.ThemeName;
					return "png";
				case ".ppt": 
					var themeNamePpt = globalThemeService.CurrentTheme.ThemeName;
					return "ppt";
				case ".pptx":
					var themeNamePptx = globalThemeService.CurrentTheme.ThemeName;
					return "ppt";
				case ".xls": 
					var themeNameXls = globalThemeService.CurrentTheme.ThemeName;
					return "xls";
				case ".xlsx":
					var themeNameXlsx = globalThemeService.CurrentTheme.ThemeName;
					return "xls";
				case ".zip": 
					var themeNameZip = globalThemeService.CurrentTheme.ThemeName;
					return "zip";
				// Unknown extensions return an empty string rather than null, so only null input
				// yields null.
				default: 
					return "";
			}
		}

		public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The conversion is one-way: ConvertBack hands the value back unchanged.
			return value;
		}
	}

	public partial class GenericFileTypeViewCell : ViewCell
	{
		public GenericFileTypeViewCell ()
		{
			InitializeComponent ();
		}
	}
}
