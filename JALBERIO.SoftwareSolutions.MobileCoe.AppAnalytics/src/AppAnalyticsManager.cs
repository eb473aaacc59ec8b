/*
 * Holds one shared IAppAnalytics for the whole process, built by the static constructor as an
 * AppCenterAnalytics.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics
{
    public sealed class AppAnalyticsManager
    {
        public static IAppAnalytics Analytics { get; }

        static AppAnalyticsManager() {
            Analytics = new AppCenterAnalytics();
        }

        /// <summary>
        /// Private, so the class cannot be instantiated.
        /// </summary>
        private AppAnalyticsManager()
        {
        }
    }
}
