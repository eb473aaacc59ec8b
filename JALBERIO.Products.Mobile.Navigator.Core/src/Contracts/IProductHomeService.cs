namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	using System.Threading.Tasks;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;

	/// <summary>
	/// Product home service.
	/// </summary>
	public interface IProductHomeService : IDataStore<Product>
	{
		/// <summary>
		/// Gets the items for serial number async.
		/// </summary>
		/// <returns>The items for serial number async.</returns>
		/// <param name="serialNumber">Serial number.</param>
		Task<Product> GetItemsForSerialNumberAsync(string serialNumber);
	}
}
