/*
 * Looks up warranty data for a serial number and an optional customer number through the inherited
 * Get helper with cy.AzureFxURL. The add, update and delete members complete with true and change
 * no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
	public class WarrantyService : BaseService, IWarrantyService
    {
        public WarrantyService(IConfiguration config, ILogger logger, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
		{
		}

        public async Task<bool> AddItemAsync(Warranty item)
		{
            return await Task.FromResult(true);
		}

		public async Task<bool> DeleteItemAsync(string id)
		{
			return await Task.FromResult(true);
		}

		public Task<Warranty> GetItemAsync(string id)
		{
			throw new NotImplementedException();
		}

		public Task<IEnumerable<Warranty>> GetItemsAsync(bool forceRefresh = false)
		{
			throw new NotImplementedException();
		}

        public async Task<Warranty> GetWarrantyForSerialNumberAsync(string serialNumber, string customerNumber)
        {
            try
            {
                // Path.Combine throws on null but skips empty strings, so a missing customerNumber
                // becomes "" and the path ends at the serial number. SN1 alone gives
                // /api/warranty/SN1, and with customer C9 it gives /api/warranty/SN1/C9.
                string path = Path.Combine("/api/warranty/", serialNumber, customerNumber ?? "");
                var resp = await Get<Warranty>(cy.AzureFxURL, path);
                return resp;
            } 
            catch (Exception e)
            {
                LogError(this, e);
                // Failures are logged and turned into null, the same contract as the product
                // lookups, so callers must check for null.
                return null;
            }
        }

		public async Task<bool> UpdateItemAsync(Warranty item)
		{
			return await Task.FromResult(true);
		}

    }
}
