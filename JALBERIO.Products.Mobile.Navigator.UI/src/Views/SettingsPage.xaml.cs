/*
 * Code-behind for a settings page that switches between theme, font size, diagnostics and
 * biometric-auth panels and marks the current choice in each with colors. Tab buttons in
 * ButtonList are shown as active or inactive by background and text color, while theme buttons in
 * ButtonGrid and the yes/no buttons in stkBioAuth are marked by a border color. When the binding
 * context becomes a SettingsPageViewModel, the page hands it two callbacks so the view model can
 * trigger a theme change and a refresh of the biometric highlight.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ViewFor(typeof(SettingsPageViewModel))]
    public partial class SettingsPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Set only in OnBindingContextChanged, so it stays null until a SettingsPageViewModel is
        /// bound.
        /// </summary>
        SettingsPageViewModel viewModel;
        public SettingsPage(IMasterContentPageArgs args)
            : base(args)
        {
            InitializeComponent();
            // The theme's integer value is used as a child index in ButtonGrid, e.g. a theme value
            // of 1 borders the second theme button.
            SetButtonBorder((int)App.AppTheme);
        }

        protected override async void OnAppearing()
        {
            // Re-reads the stored biometric setting every time the page appears.
            await HighlightBioAuthSelectedOption();
            base.OnAppearing();
        }

        private async Task HighlightBioAuthSelectedOption()
        {
            // A missing or unparsable stored value leaves bioAuthToBePopulated false, so the No
            // button is marked.
            var flag = bool.TryParse(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth), out bool bioAuthToBePopulated);
            foreach (var item in stkBioAuth.Children)
            {
                if(item is Button btn)
                {
                    // Every button is cleared first so at most the matching Yes or No button keeps
                    // the red border.
                    btn.BorderColor = Color.Transparent;
                    if ((btn.Text.Equals(AppResources.YesText) && bioAuthToBePopulated) || (btn.Text.Equals(AppResources.NoText) && !bioAuthToBePopulated))
                    {
                        btn.BorderColor = Color.Red;
                    }
                }
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is SettingsPageViewModel vm)
            {
                viewModel = vm;
                vm.ThemeChangeAction = ThemeChangeActionExcute;
                vm.HighlightBioAuthSelectedOptionAction = HighlightBioAuthSelectedOptionAction;
                // Marks the first tab active whenever a new view model is bound.
                ButtonReset(true);
            }
        }

        /// <summary>
        /// The async void wrapper lets the view model invoke the highlight as a plain Action.
        /// </summary>
        private async void HighlightBioAuthSelectedOptionAction()
        {
            await HighlightBioAuthSelectedOption();
        }

        private void ThemeChangeActionExcute(int themeId)
        {
            // The id is cast straight to Enum.Theme, and the tabs then reset with the first tab
            // active.
            Services.ThemeService.SetTheme((Enum.Theme)themeId);
            ButtonReset(true);
        }

        private void ButtonReset(bool setInitialButtonActive = false)
        {
            ButtonList.Children.ForEach((children) => {
                // Each ButtonList child is expected to be a Frame whose first child is the tab
                // Button.
                Button btn = (children as Frame)?.Children?.FirstOrDefault() as Button;
                btn.BackgroundColor = (Color)Application.Current.Resources["Primary"];
                btn.TextColor = (Color)Application.Current.Resources["SplashTitleColor"];
                // Only the tab at index 0 gets the active colors, and only when
                // setInitialButtonActive is true; with the default false every tab ends up
                // inactive.
                if (ButtonList.Children.IndexOf(children).Equals(0) && setInitialButtonActive)
                {
                    btn.BackgroundColor = (Color)Application.Current.Resources["Secondary"];
                    btn.TextColor = (Color)Application.Current.Resources["ButtonTextColor"];
                }
            });
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Clearing all theme borders first keeps a single pressed theme button marked.
            ResetButton();

            //Button pressed will be marked other color
            (sender as Button).BorderColor = (Color)Application.Current.Resources["Error"];
        }

        private void SetButtonBorder(int index = 0)
        {
            // Clears every theme button's border before marking the one at index.
            ResetButton();

            //default Theme button will be marked other color
            (ButtonGrid.Children.ElementAtOrDefault(index) as Button).BorderColor = (Color)Application.Current.Resources["Error"];
        }

        private void ResetButton()
        {
            ButtonGrid.Children.ForEach((children) =>
            {
                (children as Button).BorderColor = (Color)Application.Current.Resources["TransparentColor"];
            });
        }

        private void TabbedChangedClicked(object sender, EventArgs e)
        {
            // All tabs are set inactive before the sender is given the active colors.
            ButtonReset();
            (sender as Button).BackgroundColor = (Color)Application.Current.Resources["Secondary"];
            (sender as Button).TextColor = (Color)Application.Current.Resources["ButtonTextColor"];
            // The constant cases match only a boxed int, so 2, 3 and 4 pick font size, diagnostics
            // and biometric auth, while any other value, including null, shows the theme panel.
            switch ((sender as Button)?.CommandParameter)
            {
                case 2:
                    FontSizeView.IsVisible = true;
                    ThemeView.IsVisible = DiagnosticView.IsVisible = BioAuthView.IsVisible = false;
                    break;
                case 3:
                    DiagnosticView.IsVisible = true;
                    FontSizeView.IsVisible = ThemeView.IsVisible = BioAuthView.IsVisible = false;
                    break;
                case 4:
                    BioAuthView.IsVisible = true;
                    FontSizeView.IsVisible = DiagnosticView.IsVisible = ThemeView.IsVisible = false;
                    break;
                default:
                    ThemeView.IsVisible = true;
                    FontSizeView.IsVisible = DiagnosticView.IsVisible = BioAuthView.IsVisible = false;
                    break;
            }
        }

        private void btnBioAuth_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Button btn)
            {
                // Runs on every property change of the button and sizes it to 40% of mtfAuth's
                // width, e.g. 300 gives 120.
                btn.WidthRequest = mtfAuth.Width * 0.4;
            }
        }

        private void btnBioAuth_Clicked(object sender, EventArgs e)
        {
            if (sender is Button btn)
            {
                // Does nothing until a view model is bound, and otherwise passes the button's text
                // as the chosen option.
                viewModel?.BiometricAuthFunction(btn.Text);
            }
        }
    }
}
