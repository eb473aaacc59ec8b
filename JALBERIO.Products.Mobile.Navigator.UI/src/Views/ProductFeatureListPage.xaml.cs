/*
 * Code-behind for a XAML page marked with ViewFor naming ProductFeatureListViewModel; it adds no
 * logic of its own.
 */
using Xamarin.Forms;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
	[ViewFor(typeof(ProductFeatureListViewModel))]
    public partial class ProductFeatureListPage : NavMasterContentPage, ISelfRegistration
    {
        #region Constructors

        /// <summary>
        /// The args go to NavMasterContentPage before InitializeComponent runs, so the base is set
        /// up before the markup loads.
        /// </summary>
        public ProductFeatureListPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        #endregion
    }
}
