/*
 * Declares the analytics operations reached through AppAnalyticsManager.Analytics: configuring
 * keys, switching event and crash reporting, and sending events and handled errors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics
{
    public interface IAppAnalytics
    {
        void Configure(string iOSKey, string androidKey, string uwpKey ="");
        Task SetEnableAnalyticsAsync(bool shouldEnable);
        Task SetEnableCrashesAsync(bool shouldEnable);
        void TrackEvent(string eventName, IDictionary<string, string> data = null);
        void TrackError(Exception exception, IDictionary<string, string> data = null);
        void GenrateTestCrash();
    }
}
