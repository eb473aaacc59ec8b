/*
 * Contract for BrandModelContact records. They can be found by search text or by brand code and
 * full model number, or returned as the whole list, either awaited or synchronously, with an
 * optional forced refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IBrandModelContactService
	{
		Task<IEnumerable<BrandModelContact>> SearchAsync(string searchCriteria);

		Task<IEnumerable<BrandModelContact>> GetItemsAsync(bool forceRefresh = false);
        Task<IEnumerable<BrandModelContact>> GetItemsAsync(string brandCode, string fullModelNumber);
		IEnumerable<BrandModelContact> GetItems(bool forceRefresh = false);
	}
}
