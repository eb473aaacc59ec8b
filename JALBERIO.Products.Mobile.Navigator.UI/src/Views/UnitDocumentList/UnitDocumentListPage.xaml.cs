/*
 * Code-behind for the UnitDocumentListViewModel page, which hands its args to the
 * NavMasterContentPage base and adds no behaviour of its own.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitDocumentList
{
    [ViewFor(typeof(UnitDocumentListViewModel))]
    public partial class UnitDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        public UnitDocumentListPage(IMasterContentPageArgs args) : base(args)
        {
            // Creates the controls declared in the page's XAML, which are not created without this
            // call.
            InitializeComponent();
        }
    }
}
