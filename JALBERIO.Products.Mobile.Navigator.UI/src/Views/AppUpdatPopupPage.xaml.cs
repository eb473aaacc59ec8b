/*
 * Popup page built on the Rg.Plugins.Popup PopupPage and tied by the ViewFor attribute to
 * AppUpdatePopupViewModel.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [ViewFor(typeof(AppUpdatePopupViewModel))]
    public partial class AppUpdatePopupPage : PopupPage, ISelfRegistration
    {
        public AppUpdatePopupPage()
        {
            // Loads the paired XAML layout, so it must run before any element named in that XAML
            // is used.
            InitializeComponent();
        }
    }
}
