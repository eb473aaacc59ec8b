/*
 * Serves a mock catalog of brand-model contacts from the shared items list. It offers free-text
 * search, lookup by brand and model-number prefix, and the whole list. Search tokens narrow the
 * list one after another, while the prefix lookup shortens its prefix until something matches.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public partial class BrandModelContactMockService : IBrandModelContactService
    {
        /// <summary>
        /// Each space-separated token must match the model number, product or any brand search
        /// code, ignoring case. Consecutive spaces give empty tokens, which match every item
        /// because IndexOf of an empty string returns 0.
        /// </summary>
        public async Task<IEnumerable<BrandModelContact>> SearchAsync(string searchCriteria)
        {
            List<BrandModelContact> results = items;
            var json = JsonConvert.SerializeObject(results);

            if (string.IsNullOrWhiteSpace(searchCriteria))
            {
                return await Task.FromResult(items);
            }

            var searchCriteriaList = searchCriteria.Trim().Split(' ');
            foreach (var searchItem in searchCriteriaList)
            {
                // FindAll returns a new list, so narrowing never alters items.
                results = await Task.FromResult(results.FindAll(s => s.BrandModel.ModelNumber.IndexOf(searchItem, StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                                                    s.BrandModel.Product.IndexOf(searchItem, StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                                                    s.BrandModel.Brand.SearchCodes.Any(sc => sc.IndexOf(searchItem, StringComparison.InvariantCultureIgnoreCase) >= 0)));
            }

            return results;
        }

        /// <summary>
        /// Tries model-number prefixes of length 4, 3, then 2 with a case-sensitive brand code, and
        /// keeps the first non-empty result; for example "AB12X" tries "AB12", "AB1", then "AB".
        /// fullModelNumber needs at least four characters.
        /// </summary>
        public async Task<IEnumerable<BrandModelContact>> GetItemsAsync(string brandCode, string fullModelNumber)
        {
            List<BrandModelContact> result = new List<BrandModelContact>();
            var k = 4;
            while (result.Count == 0 && k > 1)
            {
                result = await Task.FromResult(items.FindAll(s => s.BrandModel.ModelNumber.IndexOf(fullModelNumber.Substring(0, k), StringComparison.InvariantCultureIgnoreCase) == 0 && s.BrandModel.Brand.BrandCode.Equals(brandCode)));
                k--;
            }
            return result;
        }

        public async Task<IEnumerable<BrandModelContact>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(items);
        }

        public IEnumerable<BrandModelContact> GetItems(bool forceRefresh = false)
        {
            return items;
        }
    }
}
