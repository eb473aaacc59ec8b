/*
 * Converts strings to nullable DateTime values, returning null instead of throwing when parsing
 * fails or yields DateTime.MinValue.
 */
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;

namespace JALBERIO.Products.Mobile.Navigator.Core.Extensions
{
    public static class StringExtensions
    {
        public static DateTime? ToDateTime(this string value)
        {
            if (DateTime.TryParse(value, out DateTime returnValue) && (returnValue != DateTime.MinValue))
            {
                return returnValue;
            }

            return null;
        }

        public static DateTime? ToDateTimeSimple(this string value)
        {
            // Inserts slashes into any eight-digit run, so yyyyMMdd digits become yyyy/MM/dd,
            // which TryParse accepts. A null value makes Regex.Replace throw, unlike ToDateTime.
            value = Regex.Replace(value, @"(\d{4})(\d{2})(\d{2})", "$1/$2/$3");
            if (DateTime.TryParse(value, out DateTime returnValue) && (returnValue != DateTime.MinValue))
            {
                return returnValue;
            }

            return null;
        }

        public static DateTime? fromJSONDate(this string value)
        {
            try
            {
                // Quoting the value makes Json.NET read it as a JSON string literal and parse it
                // as a date; any parse failure is caught and yields null.
                return string.IsNullOrWhiteSpace(value)
                   ? (DateTime?)null
                   : JsonConvert.DeserializeObject<DateTime>("\"" + value + "\"");
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
