/*
 * Part stock state: normal, on back order, or superseded.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
	public enum PartAvailability
	{
		Normal,
		BackOrder,
		Superseded,
	}
}
