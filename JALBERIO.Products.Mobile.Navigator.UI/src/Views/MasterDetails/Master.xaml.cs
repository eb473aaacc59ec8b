/*
 * Hosts the app's master-detail shell and publishes itself through a static field and a global
 * constant. When the menu opens or closes, it asks its view model to raise a login-state change,
 * and it binds its IsPresented state to the view model's IsPresented property.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails
{
    [ViewForAttribute(typeof(MasterViewModel))]
    public class Master : MasterDetailPage, ISelfRegistration
    {
        /// <summary>
        /// Holds the most recently constructed Master; each new instance overwrites it.
        /// </summary>
        public static Master Instance;

        public Master()
        {
            Instance = this;

            GlobalConstants.masterDetailPage = this;
            // We set Title here so MasterDetailPage.Title is set to the HomePage_Title
            Title = AppResources.HomePage_Title;
            IsPresentedChanged += Master_IsPresentedChanged;
        }

        private void Master_IsPresentedChanged(object sender, System.EventArgs e)
        {
            (BindingContext as BaseViewModelEx)?.RaiseLoginStateChange();
        }

        protected override void OnBindingContextChanged()
        {
            // The source is the current BindingContext, so the binding is rebuilt each time the
            // context changes.
            SetBinding(IsPresentedProperty, new Binding("IsPresented", BindingMode.Default, null, null, null, BindingContext));
            base.OnBindingContextChanged();
        }
    }
}
