/*
 * Maps a brand code to a display name for binding, and returns an empty string for any code it
 * does not know. ConvertBack passes its value through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public class BrandCodeToBrandNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value makes the cast throw, and null falls to the default. Matching is
            // case-sensitive, so only exact upper-case codes resolve to a name.
            switch ((string)value)
            {
                case "CHA":
                    return "Champion";

                case "COL":
                    return "Coleman";

                case "ENV":
                    return "EnviroTec";

                case "FRJ":
                    return "FraserJohnston";

                case "JALBERIO":
                    return "Northwind Climate";


                case "LUX":
                    return "Luxaire";

                case "SKY":
                    return "SkyMark";

                case "TMP":
                    return "TempMaster";

                case "YOR":
                    return "York";

                default: return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
