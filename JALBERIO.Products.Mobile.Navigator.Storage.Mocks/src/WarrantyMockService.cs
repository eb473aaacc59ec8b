/*
 * Stands in for the warranty service. Add, delete and update report success without storing
 * anything, and listing yields an empty list. Lookups by id or by serial number ask the inherited
 * Get for a file named after the lowercased serial, logging any failure and returning null.
 */
using JALBERIO.Products.Mobile.Navigator;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class WarrantyMockService : BaseMockService, IWarrantyService
    {
        public WarrantyMockService(IConfiguration config, Framework.Core.Contracts.Meta.ILogger logger, QRSession session) : base(config, logger, session) { }

        public async Task<bool> AddItemAsync(Warranty item)
        {
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            return await Task.FromResult(true);
        }

        public async Task<Warranty> GetItemAsync(string id)
        {
            // The id is used as the serial number, and no customer number is passed.
            return await GetWarrantyForSerialNumberAsync(id, null);
        }

        public async Task<IEnumerable<Warranty>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(new List<Warranty>());
        }

        /// <summary>
        /// customerNumber plays no part in the lookup, so the same serial gives the same warranty
        /// for every customer.
        /// </summary>
        public async Task<Warranty> GetWarrantyForSerialNumberAsync(string serialNumber, string customerNumber)
        {
            try
            {
                // Serial "SN7" maps to warranty_sn7.json. A null serial throws at ToLower and is
                // caught below.
                return await Get<Warranty>($"warranty_{serialNumber.ToLower()}.json");
            }
            catch (Exception ex)
            {
                this.logger.Error(ex.Message, ex);
            }

            return null;
        }

        public async Task<bool> UpdateItemAsync(Warranty item)
        {
            return await Task.FromResult(true);
        }
    }
}
