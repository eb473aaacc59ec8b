using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
	/// <summary>
	/// Data store.
	/// </summary>
	public interface IDataStore<T>
    {
		/// <summary>
		/// Additem the specified item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="item">Item.</param>
		Task<bool> AddItemAsync(T item);

		/// <summary>
		/// Updateitem the specified item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="item">Item.</param>
		Task<bool> UpdateItemAsync(T item);

		/// <summary>
		/// Deleteitem the specified id.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="id">Identifier.</param>
		Task<bool> DeleteItemAsync(string id);

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="id">Identifier.</param>
		Task<T> GetItemAsync(string id);

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <returns>The items.</returns>
		/// <param name="forceRefresh">If set to <c>true</c> force refresh.</param>
		Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
