/*
 * Shows the unit home popup and ties its visibility to the view model and a platform app link.
 * Appearing calls OnShowScreen and, given a product short description, registers an active link
 * built from the serial number; disappearing deactivates that link and calls OnHideScreen.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
    [ViewFor(typeof(UnitHomePopupViewModel))]
    public partial class UnitHomePopupPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Shared between the two handlers so OnDisappearing deactivates the very entry OnAppearing
        /// registered; null until a link is made.
        /// </summary>
        AppLinkEntry _appLink;
        public UnitHomePopupPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            var uhvm = (UnitHomePopupViewModel)BindingContext;
            if (uhvm != null)
            {
                uhvm.OnShowScreen();

                //generate app link for the current product
                if (uhvm.ProductShortDescription != null)
                {
                    // Spaces anywhere in the URI become underscores, e.g. serial AB 12 gives
                    // .../SerialNo/AB_12.
                    _appLink = new AppLinkEntry
                    {
                        AppLinkUri = new Uri($"https://qrcode.example/Product/SerialNo/{uhvm.SerialNumber}".Replace(" ", "_")),
                        Description = string.Format(uhvm.ProductShortDescription),
                        Title = string.Format(uhvm.ProductShortDescription),
                        IsLinkActive = true

                    };
                    Application.Current.AppLinks.RegisterLink(_appLink);
                }
            }
        }

        protected override void OnDisappearing()
        {
            if (_appLink != null)
            {
                // The entry is registered again with IsLinkActive false to switch it off.
                _appLink.IsLinkActive = false;
                Application.Current.AppLinks.RegisterLink(_appLink);
            }
            var basePage = (BaseViewModelEx)BindingContext;
            if (basePage != null)
            {
                basePage.OnHideScreen();
            }
        }
    }
}
