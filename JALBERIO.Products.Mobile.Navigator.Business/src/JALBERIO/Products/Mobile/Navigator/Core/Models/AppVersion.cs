/*
 * Holds a latest mobile app version string and a flag that marks the update as mandatory.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    internal class AppVersion
    {
        public string MobileAppLatestVersion { get; set; }
        public bool MandetoryAppUpdate { get; set; }
    }
}
