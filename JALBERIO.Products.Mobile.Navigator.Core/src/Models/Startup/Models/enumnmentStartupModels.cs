/*
 * Enums for the kind of startup attachment and for the status of a startup category.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
	public enum AttachmentTypes
	{
		Backup,
		Supporting
	}
	public enum StartupCategoryStatus
	{
		Started,
		Completed,
		HardStop,
		NotReady
	}
}
