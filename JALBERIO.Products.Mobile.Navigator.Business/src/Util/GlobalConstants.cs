/*
 * Holds app-wide shared state and constant strings: the root MasterDetailPage, preference and
 * SecureStorage keys, document type and mail URI fragments, analytics event names and platform
 * names. The static properties and fields without readonly can be read and written from anywhere,
 * so they act as global state. The readonly fields fix only the reference, so the array and list
 * they hold can still be changed in place.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class GlobalConstants
    {
        /// <summary>
        /// Read by ForceUpdateService to find the view model of the page currently shown, so it
        /// must be assigned before that check runs.
        /// </summary>
        public static MasterDetailPage masterDetailPage { get; set; }
        /// <summary>
        /// Lower-case and including the dot, the same form Path.GetExtension returns; whether "JPG"
        /// matches depends on how the caller compares.
        /// </summary>
        public static readonly string[] ValidExtensionsForImage = { ".jpg", ".bmp", ".gif", ".png", ".jpeg" };

        public static string LoginToken;
        public static bool ShouldReloadDocuments { get; set; }
        public static bool IsDocumentLoading;
        public static readonly string FileNoFound = "FileNoFound";
        /// <summary>
        /// 1000 ms, i.e. one second.
        /// </summary>
        public static readonly int TypingFeedbackDelayInMilSecs = 1000;
        /// <summary>
        /// The file name and the folder name are kept apart, so callers must combine them
        /// themselves.
        /// </summary>
        public static readonly string AppConfigJson = "AppConfig.json";
        public static readonly string AppConfigJsonPath = "Environments";
        /// <summary>
        /// Keys for Preferences and SecureStorage. Changing a value makes data saved under the old
        /// key unreachable.
        /// </summary>
        public static class PreferenceKey
        {
            public static readonly string ApiUrlKey = "APIUrl";
            public static readonly string ApiKey = "APIKey";
            public static readonly string FxApiKey = "fxAPIKey";
            public static readonly string FxApiUrlKey = "fxAPIUrl";
            public static readonly string ChartsUrlKey = "ChartsUrl";
            public static readonly string ErrorReportURLKey = "ErrorReportURL";
            public static readonly string RtuErrorReportURLKey = "rtuErrorReportURL";
            public static readonly string ForgotPasswordURLKey = "ForgotPasswordURL";
            public static readonly string RtuErrorReportRecipientsKey = "rtuErrorReportRecipients";
            public static readonly string RtuErrorReportAPIKey = "rtuErrorReportAPIKey";
            public static readonly string RTUTKUserName = "RTUTKUserName";
            public static readonly string Token = "Token";
            public static readonly string AppCenterAnalyticskey = "AppCenterAnalyticskey";
            /// <summary>
            /// SecureStorage key under which BioAuthUtils saves bool.ToString() output, "True" or
            /// "False", and reads it back with bool.TryParse.
            /// </summary>
            public static readonly string BioMetricAuth = "BioMetricAuth";
            /// <summary>
            /// SecureStorage key for the JSON AuthenticationModel written by
            /// BioAuthUtils.SaveUserDetails.
            /// </summary>
            public static readonly string UserPrefDetails = "UserPrefDetails";
            /// <summary>
            /// Preferences keys for the store URLs used by ForceUpdateService; an empty value turns
            /// off the update check for that platform.
            /// </summary>
            public static readonly string AndroidAppUrl = "AndroidAppUrl";
            public static readonly string IosAppUrl = "IosAppUrl";
        }
        /// <summary>
        /// DocumentTypeCategoryMapper matches these type strings exactly, including case and
        /// spaces.
        /// </summary>
        public static class DocumentConstants
        {
            public static readonly string StatusPublished = "Published";
            public static readonly string CategoryStartupAttachement = "StartupAttachments";
            public static readonly string TypeInstallationOperation = "Installation Operation Manual";
            public static readonly string TypeProductDrawings = "Drawings";
            public static readonly string TypeWiringDiagrams = "WiringDiagrams";
            public static readonly string TypeWeightsRigging = "WeightsAndRigging";
            public static readonly string TypeControlFiles = "ControlFiles";
            /// <summary>
            /// Same text as CategoryStartupAttachement, so the category and the type compare equal.
            /// </summary>
            public static readonly string TypeStartupAttachements = "StartupAttachments";
            public static readonly string TechGuides = "Tech Guides";
            /// <summary>
            /// URI fragments: in both the Outlook and the mailto forms the first query part starts
            /// with "?" and later ones with "&amp;", so they must be joined in that order.
            /// </summary>
            public static readonly string MSOutlookCompose = "ms-outlook://compose";
            public static readonly string MSOutlookMailTo = "?to=";
            public static readonly string MSOutlookMailSubject = "&subject=";
            public static readonly string MailTo = "mailto:";
            public static readonly string MailSubject = "?subject=";
            public static readonly string MailBody = "&body=";
            public static readonly string LocalDirectoryName = "RTUDocs";
            /// <summary>
            /// The IDs are strings, so leading zeros are part of each value and comparisons are
            /// plain string matches.
            /// </summary>
            public static readonly List<string> MasterContactCId = new List<string> { "0010110431", "0010015695", "0010015266", "0010015267", "0010015268", "0010015269" };
        }
        /// <summary>
        /// Event and property names passed to analytics; each value is the text that gets reported,
        /// so changing one starts a new event name.
        /// </summary>
        public static class AnalyticsStringConstants
        {
            public static readonly string ContactNumberSearchPageLoaded = "ContactNumberSearchPageLoaded";
            public static readonly string ProductDetailsPageLoaded = "ProductDetailsPageLoaded";
            public static readonly string ProductHomePageLoaded = "ProductHomePageLoaded";
            public static readonly string CompanyLinksPageLoaded = "CompanyLinksPageLoaded";
            public static readonly string FAQPageLoaded = "FAQPageLoaded";
            public static readonly string AboutUsPageLoaded = "AboutUsPageLoaded";
            public static readonly string SettingsPageLoaded = "SettingsPageLoaded";
            public static readonly string WarrantyPageLoaded = "WarrantyPageLoaded";
            public static readonly string ProductLiteraturePageLoaded = "ProductLiteraturePageLoaded";
            public static readonly string NomenclaturePageLoaded = "NomenclaturePageLoaded";
            public static readonly string WiringDiagramsPageLoaded = "WiringDiagramsPageLoaded";
            public static readonly string WeightsAndRiggingPageLoaded = "WeightsAndRiggingPageLoaded";
            public static readonly string EndOfLineReportPageLoaded = "EndOfLineReportPageLoaded";
            public static readonly string RiggingAndSupplementPageLoaded = "RiggingAndSupplementPageLoaded";
            public static readonly string UnitDrawingPageLoaded = "UnitDrawingPageLoaded";
            public static readonly string ProductDrawingPageLoaded = "ProductDrawingPageLoaded";
            public static readonly string UnitInformationPageLoaded = "UnitInformationPageLoaded";
            public static readonly string PerformanceReportPageLoaded = "PerformanceReportPageLoaded";
            public static readonly string UnitContactsPageLoaded = "UnitContactsPageLoaded";
            public static readonly string UploadDownloadPageLoaded = "UploadDownloadPageLoaded";
            public static readonly string JobSitePageLoaded = "JobSitePageLoaded";
            public static readonly string StartupSheetSectionPageLoaded = "StartupSheetSectionPageLoaded";
            public static readonly string ControlFilesPageLoaded = "ControlFilesPageLoaded";
            public static readonly string CatalogPageLoaded = "CatalogPageLoaded";
            public static readonly string CategoryDocumentListPageLoaded = "CategoryDocumentListPageLoaded";
            public static readonly string InstallationOperationPageLoaded = "InstallationOperationPageLoaded";
            public static readonly string Platform = "Platform";
            public static readonly string LoginpPageLoaded = "LoginpPageLoaded";
            public static readonly string StartupSheetStarted = "StartupSheetStarted";
            public static readonly string CurrentTimeInUTC = "CurrentTimeInUTC";
            public static readonly string SerialNo = "SerialNo";
            public static readonly string StartupSheetAttachmentPageLoaded = "StartupSheetAttachmentPageLoaded";
            public static readonly string StartupSheetCompleted = "StartupSheetCompleted";
            public static readonly string HomePageLoaded = "HomePageLoaded";

        }
        /// <summary>
        /// Same text as Xamarin.Forms Device.Android and Device.iOS, so these compare equal to
        /// Device.RuntimePlatform.
        /// </summary>
        public static class DeviceConstants
        {
            public static readonly string Android = "Android";
            public static readonly string iOS = "iOS";
        }
    }
}
