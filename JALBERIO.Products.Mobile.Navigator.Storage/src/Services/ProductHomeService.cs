/*
 * Looks up a Product by serial number through the inherited Get helper with cy.AzureFxURL. The
 * add, update and delete members complete with true and change no state.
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
	public class ProductHomeService : BaseService, IProductHomeService
	{
        public ProductHomeService(IConfiguration config, ILogger logger, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
		{
		}

        public async Task<bool> AddItemAsync(Product item)
		{
            return await Task.FromResult(true);
		}

		public async Task<bool> DeleteItemAsync(string id)
		{
			return await Task.FromResult(true);
		}

		public Task<Product> GetItemAsync(string id)
		{
			throw new NotImplementedException();
		}

		public Task<IEnumerable<Product>> GetItemsAsync(bool forceRefresh = false)
		{
			throw new NotImplementedException();
		}

        public async Task<Product> GetItemsForSerialNumberAsync(string serialNumber)
		{
            try
            {
                // A serial number of ABC123 gives /api/product/ABC123 where the separator is '/'.
                // A serial that begins with '/' is rooted, so Path.Combine returns it alone and
                // drops the prefix; a null serial throws inside the try.
                string path = Path.Combine("/api/product/", serialNumber);
                var resp = await Get<Product>(cy.AzureFxURL, path);
                return resp;
            }
            catch (Exception e)
            {
                LogError(this, e);
                // Every failure, including a null serial number, is logged and returned as null,
                // so callers test for null rather than catching.
                return null;
            }
		}

		public async Task<bool> UpdateItemAsync(Product item)
		{
			return await Task.FromResult(true);
		}

    }
}
