/*
 * Contract returning a list of ConnectedData records selected by a metric value and a metric name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IConnectedDataService
	{
		Task<List<ConnectedData>> GetItemsAsync(string metric, string metricName);
	}
}
