/*
 * Keeps an in-memory list of Item records, seeded with six entries whose ids are fresh GUID
 * strings, and implements IItemService over it. Every method completes at once through
 * Task.FromResult, and add, update and delete always report true. State lives only in the
 * instance, so each new instance starts with the same six texts under new ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
	public class MockItemService : IItemService
	{
		List<Item> items;

		public MockItemService()
		{
			items = new List<Item>()
			{
				new Item { Id = Guid.NewGuid().ToString(), Text = "First item", Description="This is an item description." },
				new Item { Id = Guid.NewGuid().ToString(), Text = "Second item", Description="This is an item description." },
				new Item { Id = Guid.NewGuid().ToString(), Text = "Third item", Description="This is an item description." },
				new Item { Id = Guid.NewGuid().ToString(), Text = "Fourth item", Description="This is an item description." },
				new Item { Id = Guid.NewGuid().ToString(), Text = "Fifth item", Description="This is an item description." },
				new Item { Id = Guid.NewGuid().ToString(), Text = "Sixth item", Description="This is an item description." }
			};
		}

		public async Task<bool> AddItemAsync(Item item)
		{
			items.Add(item);

			return await Task.FromResult(true);
		}

		public async Task<bool> UpdateItemAsync(Item item)
		{
			var oldItem = items.Where((Item arg) => arg.Id == item.Id).FirstOrDefault();
			// If no item has the id, oldItem is null, Remove finds nothing and the item is still
			// added, so updating an unknown id acts as an insert. A matched item moves to the end
			// of the list.
			items.Remove(oldItem);
			items.Add(item);

			return await Task.FromResult(true);
		}

		public async Task<bool> DeleteItemAsync(string id)
		{
			var oldItem = items.Where((Item arg) => arg.Id == id).FirstOrDefault();
			// An unknown id removes nothing yet still returns true. When ids repeat, only the
			// first match is removed, and AddItemAsync does not check for duplicates.
			items.Remove(oldItem);

			return await Task.FromResult(true);
		}

		public async Task<Item> GetItemAsync(string id)
		{
			return await Task.FromResult(items.FirstOrDefault(s => s.Id == id));
		}

		public async Task<IEnumerable<Item>> GetItemsAsync(bool forceRefresh = false)
		{
			// forceRefresh is ignored, and the live list itself is returned, so later adds and
			// deletes show through to a caller still holding it.
			return await Task.FromResult(items);
		}

    }
}
