namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using Xamarin.Forms;
	using static Business.Util.GlobalConstants;

	/// <summary>
	/// Class ProductHomeViewModel.
	/// </summary>
	/// <seealso cref="UnitHomeBaseViewModel" />
	/// <seealso cref="ISelfRegistration" />
	public class ProductHomeViewModel : UnitHomeBaseViewModel, ISelfRegistration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProductHomeViewModel"/> class.
		/// </summary>
		/// <param name="dataStore">The data store.</param>
		/// <param name="selNavDataStore">The sel nav data store.</param>
		/// <param name="ocDataStore">The document data store.</param>
		/// <param name="warrantyStore">The warranty data store.</param>
		/// <param name="args">Base view model args.</param>
		public ProductHomeViewModel(IProductHomeService dataStore, IProductAttributeService selNavDataStore, IDocumentService ocDataStore, IWarrantyService warrantyStore, IBaseViewModelArgs args) : base(dataStore, selNavDataStore, ocDataStore, warrantyStore, args)
		{
		}

		/// <summary>
		/// Called when [show screen].
		/// </summary>
		/// <returns>Task.</returns>
		public override async System.Threading.Tasks.Task OnShowScreen()
		{
			// The base screen logic runs first, and the page-load event is then recorded with the
			// device platform.
			await base.OnShowScreen();
			Analytics.TrackEvent(AnalyticsStringConstants.ProductHomePageLoaded, new System.Collections.Generic.Dictionary<string, string>() { { AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
		}
	}
}
