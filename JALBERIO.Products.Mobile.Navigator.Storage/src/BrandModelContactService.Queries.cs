using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;


namespace JALBERIO.Products.Mobile.Navigator.Storage
{
    public partial class BrandModelContactService : IBrandModelContactService
    {
        #region Interface members

        /// <summary>
        /// This is what the main search matches against, meaning it additionally provides a match
        /// on parent model contact attributes.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public async Task<IEnumerable<BrandModelContact>> SearchAsync(string searchCriteria)
        {
            // Empty or whitespace criteria return the whole list unfiltered rather than an empty
            // result.
            if (string.IsNullOrWhiteSpace(searchCriteria)) { return await Task.FromResult(items); }

            // Criteria of one or two characters also return everything, so the regex only runs
            // once at least three characters are typed.
            if (searchCriteria.Length < 3) { return items; }

            // Each space becomes an alternation, so "abc def" gives "(abc|def)" and a model
            // matches if its search string contains either word. Regex characters in the input are
            // escaped and match literally.
            var searchPattern = "(" + string.Join("|", searchCriteria.Trim()
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(Regex.Escape)) + ")";
            return await Task.FromResult(items.Where(x =>
                Regex.IsMatch(x.BrandModel.SearchString, searchPattern, RegexOptions.IgnoreCase)));
        }

        public async Task<IEnumerable<BrandModelContact>> GetItemsAsync(string brandCode, string fullModelNumber)
        {
            var result = new List<BrandModelContact>();

            // The loop runs at most three times (lengths 4, 3, 2) and stops early once a match is
            // found; identifierLength is not used in the filter, so every pass runs the same
            // query.
            for (int identifierLength = 4; result.Count == 0 && identifierLength > 1; identifierLength--)
            {
                // A contact matches when the full model number starts with its model number
                // (case-insensitive) and the brand code is equal (case-sensitive).
                result = await Task.FromResult(
                          items.FindAll(s =>
                      fullModelNumber.StartsWith(s.BrandModel.ModelNumber, StringComparison.CurrentCultureIgnoreCase) &&
                    s.BrandModel.Brand.BrandCode.Equals(brandCode)));
            }

            return result;
        }
        /// <summary>
        /// Returns the list of items.
        /// </summary>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public async Task<IEnumerable<BrandModelContact>> GetItemsAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(items);
        }
        /// <summary>
        /// Returns the list of items.
        /// </summary>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public IEnumerable<BrandModelContact> GetItems(bool forceRefresh = false)
        {
            return items;
        }
        #endregion + Interface members
    }
}
