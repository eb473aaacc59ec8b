/*
 * Serves as a Xamarin.Forms master content page with four two-way bindable flags for toolbar
 * icons. It replaces the layout's built-in loading row with a custom activity indicator. The back
 * button shows for every view model except the home one, and the hardware back button is
 * intercepted. The constructor sets the menu icon's visibility from the runtime platform, and a
 * property-changed callback pushes it to the Hamburger element.
 */
using System;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class NavMasterContentPage : MasterContentPage
    {
        public static readonly BindableProperty ShowIconProperty = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(NavMasterContentPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty ShowSaveIconProperty = BindableProperty.Create(nameof(ShowSaveIcon), typeof(bool), typeof(NavMasterContentPage), null, BindingMode.TwoWay);

        /// <summary>
        /// Unlike the other icon flags, the sign-in icon has a default of true.
        /// </summary>
        public static readonly BindableProperty ShowSignInIconProperty = BindableProperty.Create(nameof(ShowSignInIcon), typeof(bool), typeof(NavMasterContentPage), true, BindingMode.TwoWay);

        /// <summary>
        /// The callback copies each new value onto the Hamburger element, so setting
        /// MenuIconVisible is how the page shows or hides it.
        /// </summary>
        public static readonly BindableProperty MenuIconVisibleProperty = BindableProperty.Create(nameof(MenuIconVisible),
              typeof(bool), typeof(NavMasterContentPage), null, BindingMode.TwoWay, null, (bindable, oldvalue, newvalue) =>
              {
                  ((NavMasterContentPage)bindable).Hamburger.IsVisible = (bool)newvalue;
              });

        /// <summary>
        /// InitializeComponent is not called here, so named elements such as btnBack and Hamburger
        /// stay unset on this path.
        /// </summary>
        public NavMasterContentPage()
        {
        }

        public NavMasterContentPage(IMasterContentPageArgs args) : base(args)
        {
            // Any exception during setup is swallowed, including one from a layout that does not
            // match the casts below, leaving the page partly set up.
            try
            {
                this.InitializeComponent();

                // Android gets no menu icon; every other platform shows it.
                this.MenuIconVisible = (Device.RuntimePlatform != "Android");

                // Expects the content to be an AbsoluteLayout whose third child is a StackLayout
                // holding a label, an activity indicator and a label, in that order.
                var FirstRow = ((StackLayout)((AbsoluteLayout)this.Content).Children[2]).Children;

                Label loadingText = FirstRow[0] as Label;
                ActivityIndicator activityIndicator = FirstRow[1] as ActivityIndicator;
                Label loadingText2 = FirstRow[2] as Label;

                // The built-in loading items are hidden so that only the indicator appended below
                // remains visible in that row.
                loadingText.IsVisible = false;
                activityIndicator.IsVisible = false;
                loadingText2.IsVisible = false;

                FirstRow.Add(new CustomActivityIndicator());
            }
            catch (Exception)
            {

            }
           
        }

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }

        public bool MenuIconVisible
        {
            get { return (bool)GetValue(MenuIconVisibleProperty); }
            set { SetValue(MenuIconVisibleProperty, value); }
        }

        public bool ShowSaveIcon
        {
            get { return (bool)GetValue(ShowSaveIconProperty); }
            set { SetValue(ShowSaveIconProperty, value); }
        }

        public bool ShowSignInIcon
        {
            get { return (bool)GetValue(ShowSignInIconProperty); }
            set { SetValue(ShowSignInIconProperty, value); }
        }

        private void HamburgerClicked(object sender, EventArgs e)
        {
            Master.Instance.IsPresented = true;
        }

        protected override void OnBindingContextChanged()
        {
            // btnBack is null when the parameterless constructor built the page.
            if (this.btnBack != null)
            {
                if (this.BindingContext is BaseViewModel viewModel)
                {
                    // A HomeViewModel hides the back button; any other BaseViewModel shows it.
                    this.btnBack.IsVisible = !(viewModel is HomeViewModel);
                }
            }

            base.OnBindingContextChanged();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the press, so back is ignored while an app update popup is
            // on the stack.
            if (BindingContext is BaseViewModelEx baseViewModel)
            {
                if (baseViewModel.IsCurrentPopupPageInStack<AppUpdatePopupViewModel>())
                    return true;
            }

            if (BindingContext is BaseViewModel vm)
            {
                // While the view model is busy, back is blocked; otherwise default back handling
                // runs.
                return vm.IsBusy;
            }

            return false;
        }

    }
}
