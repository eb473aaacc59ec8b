/*
 * Stands in for the product attribute service. Add, delete and update calls report success without
 * storing anything, and listing returns an empty list. The one lookup that returns data builds a
 * file name from the model number, passes it to the inherited Get, and turns any failure into a
 * logged null result.
 */
using JALBERIO.Products.Mobile.Navigator;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class ProductAttributeMockService : BaseMockService, IProductAttributeService
    {
        public ProductAttributeMockService(IConfiguration config, Framework.Core.Contracts.Meta.ILogger logger, QRSession session) : base(config, logger, session) { }

        public async Task<bool> AddItemAsync(NomenItem item)
        {
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Always returns null, whatever the id.
        /// </summary>
        public async Task<NomenItem> GetItemAsync(string id)
        {
            return await Task.FromResult<NomenItem>(null);
        }

        public async Task<IEnumerable<NomenItem>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(new List<NomenItem>());
        }

        /// <summary>
        /// Only modelNumber shapes the name, and brandcode and fullmodel are ignored. Unlike the
        /// serial-number mocks, the model number keeps its case, so "X1" asks for
        /// productfeatures_X1.json.
        /// </summary>
        public async Task<ProductDetailData> GetItemsForModelNumberAsync(string brandcode, string modelNumber, string fullmodel)
        {
            try
            {
                return await Get<ProductDetailData>($"productfeatures_{modelNumber}.json");
            }
            catch (Exception ex)
            {
                // Any exception from Get is logged and swallowed, so the caller gets null instead
                // of a fault.
                this.logger.Error(ex.Message, ex);
            }

            return null;
        }

        public async Task<bool> UpdateItemAsync(NomenItem item)
        {
            return await Task.FromResult(true);
        }
    }
}
