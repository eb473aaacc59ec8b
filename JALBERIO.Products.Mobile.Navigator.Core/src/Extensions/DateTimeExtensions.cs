using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// This method checks if the date time is MinValue and if so, it returns null.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime? ToNonMinValue(this DateTime? dt)
        {
            if (dt.HasValue && dt != DateTime.MinValue)
            {
                return dt;
            }

            return null;
        }

        /// <summary>
        /// This method converts the datetime to nullable, and if the date time is minvalue, it returns null
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime? ToNonMinValue(this DateTime dt)
        {
            if (dt != DateTime.MinValue)
            {
                return dt;
            }

            return null;
        }
    }
}
