/*
 * NomenItem data store that also returns ProductDetailData for a brand code, model number and full
 * model number.
 */
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IProductAttributeService : IDataStore<NomenItem>
	{
		Task<ProductDetailData> GetItemsForModelNumberAsync(string brandCode, string modelNumber, string fullModelNumber);
	}
}
