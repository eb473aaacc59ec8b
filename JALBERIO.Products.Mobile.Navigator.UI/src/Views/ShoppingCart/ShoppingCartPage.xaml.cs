/*
 * Code-behind for a Xamarin.Forms page tagged as the view for ShoppingCartViewModel, with its XAML
 * compiled at build time.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ShoppingCart
{
	[ViewFor(typeof(ShoppingCartViewModel))]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShoppingCartPage : NavMasterContentPage, ISelfRegistration
	{
		/// <summary>
		/// The page arguments go unchanged to the NavMasterContentPage base constructor, which runs
		/// before the XAML is loaded.
		/// </summary>
		public ShoppingCartPage(IMasterContentPageArgs args) : base(args)
		{
			// Builds the controls declared in the XAML; named elements are null until this call
			// returns.
			InitializeComponent();
		}		
	}
}
