/*
 * Fetches product detail data for a brand code and two model numbers through the inherited Get
 * helper with cy.AzureFxURL. The add, update and delete members complete with true and change no
 * state.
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
	public class ProductAttributeService : BaseService, IProductAttributeService
    {
        public ProductAttributeService(IConfiguration config, ILogger logger, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
		{
		}

        public async Task<bool> AddItemAsync(NomenItem item)
		{
            return await Task.FromResult(true);
		}

		public async Task<bool> DeleteItemAsync(string id)
		{
			return await Task.FromResult(true);
		}

		public Task<NomenItem> GetItemAsync(string id)
		{
			throw new NotImplementedException();
		}

		public async Task<IEnumerable<NomenItem>> GetItemsAsync(bool forceRefresh = false)
		{
			throw new NotImplementedException();
		}

		public async Task<ProductDetailData> GetItemsForModelNumberAsync(string brandcode, string modelNumber, string fullModelNumber)
		{
            try
            {
                // Path.Combine joins the parts with the platform separator: brand AB, model M1 and
                // full model M1X give /api/product/details/AB/M1/M1X where that separator is '/'.
                // A part that begins with '/' is rooted and drops everything before it, and a null
                // part throws, which the catch below turns into null.
                string path = Path.Combine("/api/product/details/", brandcode, modelNumber, fullModelNumber);
                var resp = await Get<ProductDetailData>(cy.AzureFxURL, path);
                return resp;
            }
            catch (Exception e)
            {
                LogError(this, e);
                // Any failure is logged and reported as null rather than as an exception, so
                // callers must check the result for null.
                return null;
            }
		}

		public async Task<bool> UpdateItemAsync(NomenItem item)
		{
			return await Task.FromResult(true);
		}

    }
}
