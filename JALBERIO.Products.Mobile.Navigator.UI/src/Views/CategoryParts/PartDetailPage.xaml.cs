/*
 * Page paired with PartDetailViewModel through the ViewFor attribute. It hands the master-page
 * arguments to NavMasterContentPage and builds its layout from the compiled XAML.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryParts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ViewFor(typeof(PartDetailViewModel))]
    public partial class PartDetailPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Shows the part that CategoryPartsListViewModel.SelectedItem hands to PartDetailViewModel.
        /// </summary>
        public PartDetailPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }
    }
}
