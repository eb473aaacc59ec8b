namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System;
	using JALBERIO.Core.Mobile.Framework.Contracts.Models;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;
	using Xamarin.Forms;

	/// <summary>
	/// Class PartDetailViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class PartDetailViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// The data store
		/// </summary>
		public IWarrantyService _dataStore;

		/// <summary>
		/// The _load items command
		/// </summary>
		private System.Windows.Input.ICommand _loadItemsCommand;

		/// <summary>
		/// Gets or sets the item.
		/// </summary>
		/// <value>The item.</value>
		public PartInventory Item { get; set; }

		/// <summary>
		/// Starts at one so the subtotal first shows a single unit's price.
		/// </summary>
		private int _quantity = 1;

		/// <summary>
		/// Gets or sets the quantity.
		/// </summary>
		/// <value>The quantity.</value>
		public int Quantity
		{
			get
			{
				return this._quantity;
			}
			set
			{
				// No change notice is raised, so a bound subtotal does not update when the
				// quantity changes.
				this._quantity = value;
			}
		}

		/// <summary>
		/// Gets the subtotal.
		/// </summary>
		/// <value>The subtotal.</value>
		public double Subtotal
		{
			// Throws if no item is set; for example a quantity of 3 at a price of 12.5 gives 37.5.
			get { return this._quantity * Item.Price; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PartDetailViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The data store.</param>
		/// <param name="args">Base view model params</param>
		public PartDetailViewModel(IWarrantyService dataStore, IBaseViewModelArgs args)
			: base(args)
		{
			this._dataStore = dataStore;
		}

		/// <summary>
		/// Gets the load items command.
		/// </summary>
		/// <value>The load items command.</value>
		public System.Windows.Input.ICommand LoadItemsCommand
		{
			get
			{
				return this._loadItemsCommand ?? (this._loadItemsCommand = new Command(async (o) => await this.OnLoadView()));
			}
		}

		/// <summary>
		/// Called when [initialized].
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Task.</returns>
		public override System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			// The first argument must be a part inventory; a missing or other argument throws.
			this.Item = (PartInventory)args[0];

			return base.OnInitialized(args);
		}

		/// <summary>
		/// Called when [initialized in back ground].
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnInitializedInBackGround(params object[] args)
		{
			await base.OnInitializedInBackGround(args);

			await this.OnLoadView();
		}

		/// <summary>
		/// Called when [load view].
		/// </summary>
		private async System.Threading.Tasks.Task OnLoadView()
		{
			using (new WaitMessageHandler(this, "Please wait"))
			{
				try
				{
					Analytics.TrackEvent("PartCategoryList", new System.Collections.Generic.Dictionary<string, string>() { { "Device", Device.RuntimePlatform } });

					// Raised again after background initialization so the page rebinds to the item
					// set earlier.
					this.RaisePropertyChanged(nameof(Item));
					await System.Threading.Tasks.Task.FromResult(true);
				}
				catch (Exception ex)
				{
					this.Logger.Error(ex.Message, ex);
				}
			}
		}
	}
}
