/*
 * Page code-behind tied by the ViewFor attribute to PartsCategoryListViewModel; the constructor
 * passes its master-content arguments to the NavMasterContentPage base before loading the XAML
 * layout.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;

using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.PartsCategory
{
    [ViewFor(typeof(PartsCategoryListViewModel))]
    public partial class PartsCategoryListPage : NavMasterContentPage, JALBERIO.Framework.Core.Contracts.Meta.ISelfRegistration
    {
        public PartsCategoryListPage(global::JALBERIO.Core.Mobile.Framework.Contracts.IMasterContentPageArgs args)
            : base(args)
        {
            InitializeComponent();
        }
    }
}
