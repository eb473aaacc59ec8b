namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Threading.Tasks;
	using System.Windows.Input;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;
	using Xamarin.Forms;
	using static Business.Util.GlobalConstants;

	/// <summary>
	/// Class LinksViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class LinksViewModel : BaseViewModelEx, ISelfRegistration
	{
		ILinkService _dataStore;

		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<LinksModel> Items { get; set; }

		/// <summary>
		/// Gets or sets the go to links command.
		/// </summary>
		/// <value>The go to links command.</value>
		public ICommand GoToLinksCommand { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinksViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The links data store.</param>
		/// <param name="args">Base view model arguments</param>
		public LinksViewModel(ILinkService dataStore, IBaseViewModelArgs args) : base(args)
		{
			_dataStore = dataStore;
			this.GoToLinksCommand = new Command<LinksModel>(async (item) =>
			{
				// A null selection, such as when the list clears its selection, must not navigate.
				if (item == null)
				{
					return;
				}

				// The selected model is passed on as the first navigation argument, which the
				// detail view reads on initialization.
				await this.NavigateTo<LinksDetailViewModel>(item);
			});
		}

		/// <summary>
		/// Called when view model is Initialized
		/// </summary>
		public override async Task OnInitialized(params object[] args)
		{
			// Links load once on initialization, not on each showing, so returning to the page
			// does not reload them.
			IEnumerable<LinksModel> links = await _dataStore.GetAllLinks();
			// A new collection replaces the old, so the setter-less property gives no change
			// notice for this swap.
			this.Items = new ObservableCollection<LinksModel>(links);
			await base.OnInitialized(args);
		}

		/// <summary>
		/// Called when UI for VM is shown to user.
		/// </summary>
		/// <returns>Task.</returns>
		public override async Task OnShowScreen()
		{
			await base.OnShowScreen();
			Analytics.TrackEvent(AnalyticsStringConstants.CompanyLinksPageLoaded, new System.Collections.Generic.Dictionary<string, string>() { { AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
		}
	}
}
