namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Messages;
	using PubSub;
	using static Business.Util.GlobalConstants;

	/// <summary>
	/// Home screen Base
	/// </summary>
	public class HomeViewModel : BaseViewModelEx, ISelfRegistration
	{
		private IInitializerService _initializerService;

		/// <summary>
		/// Gets the settings command.
		/// </summary>
		public IAsyncCommand SettingsCommand { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="HomeViewModel"/> class.
		/// </summary>
		/// <param name="args">The View Model args.</param>
		/// <param name="initializerService">Initializer Service.</param>
		public HomeViewModel(IBaseViewModelArgs args, IInitializerService initializerService) : base(args)
		{
			_initializerService = initializerService;
			// Settings is reached only through this command; it awaits navigation so the command
			// stays busy until the page is pushed.
			SettingsCommand = new AsyncCommand(async () => await NavigateTo<Business.ViewModels.SettingsPageViewModel>());
		}

		/// <summary>
		/// Home the menu navigation asynchronous.
		/// </summary>
		/// <typeparam name="T">Base.</typeparam>
		public async System.Threading.Tasks.Task HomeMenuNavigationAsync<T>()
			where T : BaseViewModelEx
		{
			await NavigateTo<T>();
		}

		/// <summary>
		/// Called after VM is Initialized. Initialized will be called only the first
		/// time, where this will be called on subsequent times when user navigates to
		/// the screen.
		/// </summary>
		/// <param name="args">First parameter is boolean to refresh</param>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			await base.OnInitialized(args);
		}

		/// <summary>
		/// Called when UI for VM is shown to user.
		/// </summary>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnShowScreen()
		{
			// Runs on every showing of the screen, so each visit first tells listeners the sign-in
			// state may have changed and then reinitializes services.
			await base.OnShowScreen();
			Hub.Default.Publish<LoginStateChanged>(null);
			await _initializerService.InitializeServices();
			// The earlier subscription is replaced on every showing, so one foreground message
			// runs InitializeServices once.
			Hub.Default.Unsubscribe<ApplicationInForegroundMessage>(this);
			Hub.Default.Subscribe<ApplicationInForegroundMessage>(this, async (m) =>
			{
				await _initializerService.InitializeServices();
			});

			// The platform is recorded with the event so page loads can be split by device
			// runtime.
			Analytics.TrackEvent(AnalyticsStringConstants.HomePageLoaded, new System.Collections.Generic.Dictionary<string, string>(){ { AnalyticsStringConstants.Platform, Xamarin.Forms.Device.RuntimePlatform } });
		}
	}
}
