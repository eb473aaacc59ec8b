/*
 * Xamarin.Forms page that the ViewFor attribute pairs with StartupJobSiteViewModel; it builds its
 * XAML controls and routes exclamation-icon clicks to the base page's info handling.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Themes;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.JobSite
{
    [ViewFor(typeof(StartupJobSiteViewModel))]
    public partial class JobSitePage: NavMasterContentPage, ISelfRegistration
    {

        public JobSitePage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the page's XAML, so it must run before any of them
            // are used.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Passes sender and arguments through unchanged to the base info-button handler.
        /// </summary>
        private async void ExclamationIconClicked(object sender, EventArgs e)
        {
            OnInfoButtonClicked(sender, e);
        }
    }
}
