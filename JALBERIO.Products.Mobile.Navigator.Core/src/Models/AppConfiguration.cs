/*
 * Plain holder of string settings, with no logic of its own. It holds service URLs, error-report
 * key and recipients, per-platform analytics keys and per-platform app URLs, and whatever
 * populates it supplies every value.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class AppConfiguration
    {
        public string FxApiUrlConfig { get; set; }

        public string RtuErrorReportUrlConfig { get; set; }

        public string ChartsUrlConfig { get; set; }

        public string ForgotPasswordURLConfig { get; set; }

        public string RtuErrorReportApiKeyConfig { get; set; }

        public string RtuErrorReportRecipientsAddressConfig { get; set; }

        public string AndroidAppCenterAnalyticsKeyConfig { get; set; }

        public string IosAppCenterAnalyticsKeyConfig { get; set; }

        public string AndroidAppUrlConfig { get; set; }

        public string IosAppUrlConfig { get; set; }
    }
}
