/*
 * Fetches a metric's readings for the last seven days from the configured function endpoint and
 * maps each reading to a ConnectedData row labelled with the caller's metric name.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Storage.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    /// <summary>
    /// Retrieves connected metric data
    /// </summary>
    public class ConnectedDataService : BaseService, IConnectedDataService
    {
       public ConnectedDataService(IConfiguration config, JALBERIO.Framework.Core.Contracts.Meta.ILogger logger, QRSession session,IAppUpdate appUpdate) : base(config, logger,session, appUpdate)
        {

        }

        /// <summary>
        /// Retrieves the values of the specified metric for the last seven days
        /// </summary>
        /// <param name="metricId"></param>
        /// <param name="metricName"></param>
        /// <returns></returns>
        public async Task<List<ConnectedData>> GetItemsAsync(string metricId, string metricName)
        {
            try
            {
                // The range runs from local midnight seven days before today up to now, both as
                // DateTime ticks (100-nanosecond units); a call made mid-afternoon therefore
                // starts at the beginning of the day one week earlier.
                var url = System.IO.Path.Combine("/api/metrics/", metricId, DateTime.Now.Date.AddDays(-7).Ticks.ToString(), DateTime.Now.Ticks.ToString());
                var data = await this.Get<List<ChillerMetrics>>(cy.AzureFxURL, url);

                // A null result from Get (device offline) makes Select throw, which lands in the
                // catch and returns null like any other failure.
                return data.Select(x => new ConnectedData() { 
                    Attribute = metricName,
                    DateCollected= x.TimeStamp,
                    Value = (decimal)x.RawMetrics
                }).ToList();
            }
            catch (Exception ex)
            {
                LogError(this, ex);
                return null;
            }
        }
    }
}
