// Stands in for Syncfusion.Licensing: accepts the registration call; no key is treated as valid, so the state stays "not licensed".
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static bool IsLicensed
        {
            get { return false; }
        }

        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
