/*
 * Implements IAppAnalytics by forwarding each call to the App Center SDK's static Analytics and
 * Crashes classes, and keeps no state of its own. Configure starts both services with per-platform
 * keys. The other methods then switch the services on or off, or send events and errors through
 * them.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics
{
    public class AppCenterAnalytics : IAppAnalytics
    {
        public void Configure(string iOSKey, string androidKey, string uwpKey = "")
        {
            // Joins the three keys into one "ios=…;android=…;uwp=…" secret string and registers
            // the Analytics and Crashes services in the same start call.
            AppCenter.Start($"ios={iOSKey};" +
                  $"android={androidKey};" +
                  $"uwp={uwpKey}",

                  typeof(Microsoft.AppCenter.Analytics.Analytics),
                  typeof(Microsoft.AppCenter.Crashes.Crashes));
        }

        public async Task SetEnableAnalyticsAsync(bool shouldEnable)
        {
            await Microsoft.AppCenter.Analytics.Analytics.SetEnabledAsync(shouldEnable);
        }

        public async Task SetEnableCrashesAsync(bool shouldEnable)
        {
            await Crashes.SetEnabledAsync(shouldEnable);
        }
        
        /// <summary>
        /// Custom data is optional and is passed to Crashes unchanged.
        /// </summary>
        public void TrackError(Exception exception, IDictionary<string, string> data = null)
        {
            Crashes.TrackError(exception, data);
        }

        public void TrackEvent(string eventName, IDictionary<string, string> data = null)
        {
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eventName, data);
        }

        public void GenrateTestCrash()
        {
        }
    }
}
