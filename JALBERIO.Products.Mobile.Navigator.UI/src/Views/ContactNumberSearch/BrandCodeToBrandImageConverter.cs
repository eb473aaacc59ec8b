/*
 * Maps a brand code from a binding to a logo name string, and picks the White variant when the
 * app's current theme is named Dark. Convert reads the theme from the running App's
 * ThemeServiceInstance on every call, so the choice follows whatever theme is active when the
 * conversion runs. ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public class BrandCodeToBrandImageConverter : IValueConverter
    {
        /// <summary>
        /// Casting value to string throws InvalidCastException for non-string input. A null value
        /// matches no case and falls through to the default empty string. Codes are matched
        /// case-sensitively, so "cha" also gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This assumes Application.Current is this app's App type; any other application type
            // makes the cast throw.
            var ts = ((App)Application.Current).ThemeServiceInstance;

            switch ((string)value)
            {
                case "CHA":

                    // The theme test is an exact ordinal string comparison. Only the name "Dark"
                    // selects the White variant: "CHA" under Dark yields the White logo name, and
                    // under any other theme name, including "dark", it yields the plain one.
                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "ChampionWhiteLogo";
                    }
                    else
                    {
                        return "ChampionLogo";
                    }

                case "COL":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "ColemanWhiteLogo";
                    }
                    else
                    {
                        return "ColemanLogo";
                    }

                case "ENV":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "EnviroTecWhiteLogo";
                    }
                    else
                    {
                        return "EnviroTecLogo";
                    }

                case "FRJ":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "FraserJohnstonWhiteLogo";
                    }
                    else
                    {
                        return "FraserJohnstonLogo";
                    }

                case "JALBERIO":
                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "JALBERIOWhiteLogo";
                    }
                    else
                    {
                        return "JALBERIOLogo";
                    }

                case "LUX":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "LuxaireWhiteLogo";
                    }
                    else
                    {
                        return "LuxaireLogo";
                    }

                case "SKY":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "SkyMarkWhiteLogo";
                    }
                    else
                    {
                        return "SkyMarkLogo";
                    }


                case "TMP":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "TempMasterWhiteLogo";
                    }
                    else
                    {
                        return "TempMasterLogo";
                    }


                case "YOR":

                    if (ts.CurrentTheme.ThemeName == "Dark")
                    {
                        return "YorkWhiteLogo";
                    }
                    else
                    {
                        return "YorkLogo";
                    }


                // Unknown codes give an empty string rather than null, so the bound target
                // receives a string in every case.
                default: return "";
            }
        }

        /// <summary>
        /// This does not map a logo name back to a code; it passes the value through as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
