/*
 * Builds the attachment list page from its XAML markup through a parameterless constructor; the
 * ViewFor attribute ties the page to StartupAttachmentListViewModel.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.Contracts.Services;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Rest.Apis;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json;
using Xamarin.Essentials;
using JALBERIO.Products.Mobile.Navigator.UI.Views.IncidentReporting.BaseViews.MasterDetail;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    [ViewFor(typeof(StartupAttachmentListViewModel))]
    public partial class AttachmentListPage : NavMasterContentPage, ISelfRegistration
    {
        #region Fields
        /// <summary>
        /// Starts as null and is not assigned in this constructor.
        /// </summary>
        private StartupAttachmentListViewModel viewModel = null;
        #endregion

        #region Constructors
        public AttachmentListPage()
        {
            // Loads the XAML-defined layout; elements named in the markup stay null until this
            // call has run.
            InitializeComponent();
        }
        #endregion
    }
}
