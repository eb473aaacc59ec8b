/*
 * Contract returning the ConnectedUnitAttribute records for one asset id as an awaited list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IConnectedUnitAttributeService
	{
		Task<List<ConnectedUnitAttribute>> GetItemsByAssetIdAsync(string assetId);
	}
}
