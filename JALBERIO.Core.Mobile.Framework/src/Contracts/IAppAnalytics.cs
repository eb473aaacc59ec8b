/*
 * Declares a disposable analytics sink for named events with string values, error text, exceptions
 * and a user name; TrackTime returns an IDisposable.
 */
using System;
using System.Collections.Generic;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IAppAnalytics : IDisposable
    {
        void TrackEvent(string eventName, IDictionary<string, string> values);

        void ReportError(string errMsg);

        void ReportException(Exception ex);

        void SetIdentity(string userName);

        IDisposable TrackTime(string name);
    }
}
