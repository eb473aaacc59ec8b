namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System;
	using System.Collections.ObjectModel;
	using System.Windows.Input;
	using JALBERIO.Core.Mobile.Framework.Contracts.Models;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using Xamarin.Forms;

	/// <summary>
	/// Class PartsCategoryListViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class PartsCategoryListViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// The data store
		/// </summary>
		IWarrantyService _dataStore;

		/// <summary>
		/// The _selected item
		/// </summary>
		private string _selectedItem;

		/// <summary>
		/// The _load items command
		/// </summary>
		private ICommand _loadItemsCommand;

		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<string> Items { get; set; }

		/// <summary>
		/// Gets the model.
		/// </summary>
		/// <value>The model.</value>
		public string Model { get; private set; }

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>The serial number.</value>
		public string SerialNumber { get; private set; }

		/// <summary>
		/// Gets the brand code.
		/// </summary>
		/// <value>The brand code.</value>
		public string BrandCode { get; private set; }

		/// <summary>
		/// Gets the product short description.
		/// </summary>
		/// <value>The product short description.</value>
		public string ProductShortDescription { get; private set; }

		/// <summary>
		/// Gets or sets the model display.
		/// </summary>
		/// <value>The model display.</value>
		public string ModelDisplay { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PartsCategoryListViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The data store.</param>
		/// <param name="args">The args.</param>
		public PartsCategoryListViewModel(IWarrantyService dataStore, IBaseViewModelArgs args)
			: base(args)
		{
			this._dataStore = dataStore;

			this.Items = new ObservableCollection<string>();
		}

		/// <summary>
		/// Gets or sets the selecteditem.
		/// </summary>
		/// <value>The selecteditem.</value>
		public string SelectedItem
		{
			get
			{
				return this._selectedItem;
			}

			set
			{
				// The field is set before navigation, so selecting the same value again still
				// navigates.
				_selectedItem = value;

				if (value != null)
				{
					// Any non-null selection navigates, passing serial, model, description and the
					// model display with spaces removed, but not the brand code.
					this.NavigateTo<CategoryPartsListViewModel>(this.SerialNumber, this.Model, this.ProductShortDescription, this.ModelDisplay?.Replace(" ", ""));
				}
			}
		}

		/// <summary>
		/// Called when [show screen].
		/// </summary>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnShowScreen()
		{
			await base.OnShowScreen();
		}

		/// <summary>
		/// Gets the load items command.
		/// </summary>
		/// <value>The load items command.</value>
		public ICommand LoadItemsCommand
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
		public override async System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			// Expects five string arguments in order: serial, model, short description, brand code
			// and model display; fewer throws.
			SerialNumber = (string)args[0];
			this.Model = (string)args[1];
			this.ProductShortDescription = (string)args[2];
			this.BrandCode = (string)args[3];
			this.ModelDisplay = (string)args[4];
			// The model display is stored without spaces and never null, for example "AB 12"
			// becomes "AB12".
			this.ModelDisplay = this.ModelDisplay?.Replace(" ", "") ?? string.Empty;

			await this.OnLoadView();

			await base.OnInitialized(args);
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

					// The list is cleared and filled on the main thread, since the collection is
					// bound to the view.
					await Device.InvokeOnMainThreadAsync(() =>
					{
						this.Items.Clear();

						// Categories are fixed text in this order, not loaded from the warranty
						// service.
						this.Items.Add("BURNER ASSEMBLY");
						this.Items.Add("COMPRESSOR SECTION");
						this.Items.Add("ELECTRICAL BOX / CONTROLS");
						this.Items.Add("HARNESSES");
						this.Items.Add("HEAT EXCHANGER");
						this.Items.Add("INDOOR BLOWER PARTS");
						this.Items.Add("MISCELLANEOUS");
					});
				}
				catch (Exception ex)
				{
					this.Logger.Error(ex.Message, ex);
				}
			}
		}
	}
}
