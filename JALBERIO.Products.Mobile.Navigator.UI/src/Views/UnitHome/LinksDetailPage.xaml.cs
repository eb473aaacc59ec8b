/*
 * Page shown for LinksDetailViewModel, as marked by the ViewFor attribute, with the work done by
 * its base page and XAML layout.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
    using Business.ViewModels;
    using Framework.Core.Contracts.Meta;
    using JALBERIO.Core.Mobile.Framework.Contracts;
    using JALBERIO.Core.Mobile.UI.Application;

    [ViewFor(typeof(LinksDetailViewModel))]
    public partial class LinksDetailPage : NavMasterContentPage, ISelfRegistration
    {
        public LinksDetailPage(IMasterContentPageArgs args)
            : base(args)
        {
            // Loads the XAML layout after the base constructor has taken the args.
            this.InitializeComponent();
        }
    }
}
