/*
 * Maps a StartupCategoryStatus to an image name string for Xamarin.Forms bindings, and maps a
 * FileImageSource's file name back to a status. Convert returns a plain string, but ConvertBack
 * expects the bound value to be a FileImageSource, not a string.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    public class StartupCategoryStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if value is null or is not a StartupCategoryStatus.
            StartupCategoryStatus status = (StartupCategoryStatus)value;
            // Any status not listed in the switch returns this empty string.
            var response = string.Empty;
            switch (status)
            {
                case StartupCategoryStatus.HardStop:
                // HardStop and Started share one icon, so ConvertBack of "statusPAR" always yields
                // HardStop, never Started.
                case StartupCategoryStatus.Started:
                    response = "statusPAR";
                    break;
                case StartupCategoryStatus.Completed:
                    response = "statusPass";
                    break;
                case StartupCategoryStatus.NotReady:
                    response = "statusNotStarted";
                    break;
            }
            return response;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the incoming value is not a FileImageSource.
            string imgSource = ((FileImageSource)value).File;
            switch (imgSource)
            {
                case "statusPAR":
                    return StartupCategoryStatus.HardStop;
                case "statusPass":
                    return StartupCategoryStatus.Completed;
                case "statusNotStarted":
                    return StartupCategoryStatus.NotReady;
                // Unrecognised file names fall back to NotReady, the same result as
                // "statusNotStarted".
                default:
                    return StartupCategoryStatus.NotReady;
            }
        }
    }
}
