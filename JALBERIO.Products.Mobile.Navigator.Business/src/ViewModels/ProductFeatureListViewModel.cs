namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System;
	using System.Collections.ObjectModel;
	using System.Windows.Input;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;
	using Xamarin.Forms;

	/// <summary>
	/// Class ProductFeatureListViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class ProductFeatureListViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// The data store
		/// </summary>
		IProductAttributeService _dataStore;

		private ProductDetailData _details;

		/// <summary>
		/// The _load items command
		/// </summary>
		private ICommand _loadItemsCommand;

		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<ProductFeature> Items { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is list refreshing.
		/// </summary>
		/// <value><c>true</c> if this instance is list refreshing; otherwise, <c>false</c>.</value>
		public bool IsListRefreshing { get; set; }

		/// <summary>
		/// Gets the model.
		/// </summary>
		/// <value>The model.</value>
		public string Model { get; private set; }

		/// <summary>
		/// Gets the model display.
		/// </summary>
		/// <value>The model display.</value>
		public string ModelDisplay { get; private set; }

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>The serial number.</value>
		public string SerialNumber { get; private set; }

		/// <summary>
		/// Gets the product short description.
		/// </summary>
		/// <value>The product short description.</value>
		public string ProductShortDescription { get; private set; }

		/// <summary>
		/// Gets the brand code.
		/// </summary>
		/// <value>The brand code.</value>
		public string BrandCode { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProductFeatureListViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The data store.</param>
		/// <param name="args">Base view model params</param>
		public ProductFeatureListViewModel(IProductAttributeService dataStore, IBaseViewModelArgs args)
			: base(args)
		{
			_dataStore = dataStore;

			Items = new ObservableCollection<ProductFeature>();
		}

		/// <summary>
		/// Called when [initialized].
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			this.SerialNumber = (string)args[0];
			this.Model = (string)args[1];
			this.ProductShortDescription = (string)args[2];
			this.BrandCode = (string)args[3];
			this.ModelDisplay = (string)args[4];

			// The sixth argument must be product detail data; a null value throws when its
			// features are read.
			_details = (ProductDetailData)args[5];
			// A missing feature list shows as empty instead of leaving the old items.
			this.Items.Replace(_details.LongDescription ?? new System.Collections.Generic.List<ProductFeature>());

			await base.OnInitialized(args);
		}

		/// <summary>
		/// Called when [initialized in back ground].
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnInitializedInBackGround(params object[] args)
		{
			await base.OnInitializedInBackGround(args);

			try
			{
				// The flag is raised true and set back false at once; both values are
				// announced to the view.
				this.IsListRefreshing = true;
				RaisePropertyChanged(nameof(IsListRefreshing));
			}
			finally
			{
				this.IsListRefreshing = false;
				RaisePropertyChanged(nameof(IsListRefreshing));
			}
		}

		/// <summary>
		/// Gets the load items command.
		/// </summary>
		/// <value>The load items command.</value>
		public ICommand LoadItemsCommand
		{
			get
			{
				return _loadItemsCommand ?? (_loadItemsCommand = new Command(async (o) =>
				{
					try
					{
						// Reloads by brand, model and the reference id from the initial details,
						// so initialization must have run first.
						ProductDetailData data = await _dataStore.GetItemsForModelNumberAsync(this.BrandCode, this.Model, _details.InternalReferenceId);

						Items.Replace(data.LongDescription);
					}
					catch (Exception ex)
					{
						Logger.Error(ex.Message, ex);
					}
					finally
					{
						// The refresh indicator is cleared and announced whether or not the reload
						// failed.
						IsListRefreshing = false;
						RaisePropertyChanged(nameof(IsListRefreshing));
					}
				}));
			}
		}
	}
}
