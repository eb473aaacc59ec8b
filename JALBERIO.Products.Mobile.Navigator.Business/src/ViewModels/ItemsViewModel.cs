namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System.Collections.ObjectModel;

	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;

	/// <summary>
	/// Class ItemsViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class ItemsViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// Held for loading items; nothing in this class reads it yet.
		/// </summary>
		private IItemService _dataStore;

		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<Item> Items { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The item data store.</param>
		/// <param name="args">The View Model args.</param>
		public ItemsViewModel(IItemService dataStore, IBaseViewModelArgs args) : base(args)
		{
			_dataStore = dataStore;

			// The collection is created empty once and is meant to be filled in place so bindings
			// keep the same instance.
			Items = new ObservableCollection<Item>();
		}
	}
}
