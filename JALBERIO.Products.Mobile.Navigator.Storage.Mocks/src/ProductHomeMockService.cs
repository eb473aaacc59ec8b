/*
 * Stands in for the product home service. Writes report success without storing anything, and the
 * list is always empty. Both single-item lookups go through GetItemsForSerialNumberAsync, which
 * asks the inherited Get for a file named after the lowercased serial number.
 */
using JALBERIO.Products.Mobile.Navigator;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class ProductHomeMockService : BaseMockService, IProductHomeService
    {
        public ProductHomeMockService(IConfiguration config, Framework.Core.Contracts.Meta.ILogger logger, QRSession session) : base(config, logger, session) { }

        public async Task<bool> AddItemAsync(Product item)
        {
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            return await Task.FromResult(true);
        }

        /// <summary>
        /// The id is treated as a serial number, so this returns the same result as
        /// GetItemsForSerialNumberAsync.
        /// </summary>
        public async Task<Product> GetItemAsync(string id)
        {
            return await GetItemsForSerialNumberAsync(id);
        }

        public async Task<IEnumerable<Product>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(new List<Product>());
        }

        public async Task<Product> GetItemsForSerialNumberAsync(string serialNumber)
        {
            try
            {
                // Lowercasing makes "AB12" and "ab12" both map to serialnumber_ab12.json. A null
                // serial throws at ToLower inside the try, so it also ends in a logged null.
                return await Get<Product>($"serialnumber_{serialNumber.ToLower()}.json");
            }
            catch (Exception ex)
            {
                this.logger.Error(ex.Message, ex);
            }

            return null;
        }

        public async Task<bool> UpdateItemAsync(Product item)
        {
            return await Task.FromResult(true);
        }
    }
}
