using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ProductNomenclature
{
    /// <summary>
    /// This is how we wire the application (since we can wire views to view model types via an attribute).
    /// </summary>
    [ViewFor(typeof(ProductNomenclatureListViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductNomenclatureListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// The args are passed straight to the base page; this constructor adds no logic of its
        /// own.
        /// </summary>
        public ProductNomenclatureListPage(IMasterContentPageArgs args)
            : base(args)
        {
            // Builds the XAML tree, which is compiled ahead of time because of the XamlCompilation
            // attribute.
            InitializeComponent();
        }
    }
}
