/*
 * Declares the Xamarin.Forms page that the ViewFor attribute pairs with
 * StartupAttachmentListViewModel; its layout comes from the XAML half of this partial class.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    [ViewFor(typeof(StartupAttachmentListViewModel))]
    public partial class AttachmentListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML; the constructor
        /// does nothing else.
        /// </summary>
        public AttachmentListPage()
            => InitializeComponent();
    }
}
