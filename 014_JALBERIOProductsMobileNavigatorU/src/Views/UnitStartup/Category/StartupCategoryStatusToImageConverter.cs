using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    /// <summary>
    /// Maps a startup category status to an image file name for the cell's icon, and maps that icon
    /// back to a status.
    /// </summary>
    public class StartupCategoryStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            StartupCategoryStatus status = (StartupCategoryStatus)value;
            var response = string.Empty;
            switch (status)
            {
                case StartupCategoryStatus.PAR:
                // PAR and InProgress share one icon, so ConvertBack of "statusPAR" always yields
                // PAR, never InProgress.
                case StartupCategoryStatus.InProgress:
                    response = "statusPAR";
                    break;
                case StartupCategoryStatus.Passed:
                    response = "statusPass";
                    break;
                case StartupCategoryStatus.NotStarted:
                    response = "statusNotStarted";
                    break;
            }
            // Any status not listed here returns an empty string, so no icon is shown.
            return response;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects a FileImageSource; any other value type throws an InvalidCastException.
            string imgSource = ((FileImageSource)value).File;
            switch (imgSource)
            {
                case "statusPAR":
                    return StartupCategoryStatus.PAR;
                case "statusPass":
                    return StartupCategoryStatus.Passed;
                case "statusNotStarted":
                    return StartupCategoryStatus.NotStarted;
                // Any unknown file name falls back to NotStarted.
                default:
                    return StartupCategoryStatus.NotStarted;
            }
        }
    }
}
