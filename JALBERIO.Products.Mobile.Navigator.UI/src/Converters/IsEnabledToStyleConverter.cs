/*
 * Binding converter that picks a named Style from the application's merged resource dictionaries
 * according to a bool value.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    public class IsEnabledToStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
          
            // The parameter has the form "TrueKey|FalseKey". With no parameter, true maps to
            // PrimaryLabel and false to SecondaryLabel.
            parameter = parameter ?? "PrimaryLabel|SecondaryLabel";
            string[] style = parameter?.ToString().Split('|');
            // The value must be a bool, because the cast throws for anything else.
            if (!(bool)value)
            {
                
                return getStyle(style[1]);
            }
            
            return getStyle(style[0]);

        }

        private Style getStyle(string v)
        {
            // Only merged dictionaries are searched, not the top-level Resources. The first key
            // match wins, and null is returned when no key matches.
            foreach (ResourceDictionary resources in Application.Current.Resources.MergedDictionaries)
            {

                foreach(KeyValuePair<string,object> s in resources)
                {
                    if (s.Key == v)
                        return (Style)s.Value;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True only for a Style whose BaseResourceKey is PrimaryLabel; any other value gives
            // false.
            return (value as Style)?.BaseResourceKey == "PrimaryLabel";
        }
    }
}
