/*
 * Warranty data store that can also look up the warranty for a serial number and customer number.
 */
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IWarrantyService : IDataStore<Warranty>
	{
		Task<Warranty> GetWarrantyForSerialNumberAsync(string serialNumber, string customerNumber);
	}
}
