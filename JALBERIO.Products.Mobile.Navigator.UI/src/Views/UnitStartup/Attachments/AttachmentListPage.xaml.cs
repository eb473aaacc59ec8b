/*
 * Defines a page whose ViewFor attribute associates it with StartupAttachmentListViewModel,
 * passing its constructor arguments to the NavMasterContentPage base and loading its layout from
 * XAML.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    /// <summary>
    /// Startup attachments list page
    /// </summary>
    [ViewFor(typeof(StartupAttachmentListViewModel))]
    public partial class AttachmentListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AttachmentListPage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the matching XAML file, so anything touching those
            // controls must come after this call.
            InitializeComponent();
        }
    }
}
