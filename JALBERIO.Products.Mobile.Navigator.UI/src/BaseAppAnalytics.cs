/*
 * Implements the framework IAppAnalytics contract by forwarding only TrackEvent, with its name and
 * values unchanged, to AppAnalyticsManager.Analytics. Error, exception and identity reporting do
 * nothing, and TrackTime returns this same instance, whose Dispose is empty, so wrapping code in a
 * using block records no time.
 */
using System;
using System.Collections.Generic;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics;
using IAppAnalytics = JALBERIO.Core.Mobile.Framework.Contracts.IAppAnalytics;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    public class BaseAppAnalytics : IAppAnalytics
    {
        public BaseAppAnalytics()
        {
        }

        public void Dispose()
        {

        }

        #region IAppAnalytics Implementation

        public void ReportError(string errMsg)
        {
        }

        public void ReportException(Exception ex)
        {
        }

        public void SetIdentity(string userName)
        {
        }

        public void TrackEvent(string eventName, IDictionary<string, string> values)
        {
            AppAnalyticsManager.Analytics.TrackEvent(eventName, values);
        }

        public IDisposable TrackTime(string name)
        {
            return this;
        }

        #endregion IAppAnalytics Implementation
    }
}
