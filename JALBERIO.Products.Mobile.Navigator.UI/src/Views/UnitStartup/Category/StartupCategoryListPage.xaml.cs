/*
 * Code-behind for a page that walks the user through category steps with a stepper view. Once the
 * binding context is set, step changes go to the view model, and the view model calls back to mark
 * step validity and to scroll the questions to the top. The Next button dismisses the keyboard
 * and, when the view model allows it, either advances the stepper or navigates to attachments on
 * the last step.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.UI.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    [ViewFor(typeof(StartupCategoryListViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartupCategoryListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Set only in OnBindingContextChanged, so the button handlers rely on the binding context
        /// having been assigned first.
        /// </summary>
        StartupCategoryListViewModel viewModel;
        public StartupCategoryListPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            viewModel = (StartupCategoryListViewModel)BindingContext;
            // The lambda reads the field when the step changes, not when it is wired, so it always
            // uses the current view model.
            stepperView.OnStepChanged = i => viewModel?.CategoryIndexChanged(i);
            viewModel.StepValidAction = new Action<int, bool>((index, validity) => stepperView?.ShowStepValidity(index, validity));
            // Each item update jumps the question scroller back to the top without animation.
            viewModel.ItemsUpdatedAction = new Action(async () => { await QuestionScroller.ScrollToAsync(0, 0, false); });
            base.OnBindingContextChanged();
        }

        void NextButton_Clicked(object sender, EventArgs e)
        {
            var forceKeyboardDismissalService = DependencyService.Get<IForceKeyboardDismissalService>();
            // The keyboard is dismissed before the step is validated.
            forceKeyboardDismissalService?.DismissKeyboard();

            if (viewModel.IsNextReady())
            {
                // When this returns false, the stepper stays on the current step and no navigation
                // happens.
                if (!viewModel.CheckInternetAndProceed())
                    return;

                if (viewModel.IsLastStep)
                    viewModel.NavigateToAttachment();
                else
                {
                    stepperView?.Next();
                }
            }
        }

        void PreviousButton_Clicked(object sender, EventArgs e)
        {
            stepperView?.Previous();
        }

        private async void TextQuestionTemplate_OnFocusedActionHandler(object sender, EventArgs e)
        {
            // Only on iOS, the focused text question's inner element is focused again and scrolled
            // to the top of the view with animation.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                var q = sender as JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates.TextQuestionTemplate;
                q?.GetFocusableElement()?.Focus();
                await QuestionScroller.ScrollToAsync(sender as VisualElement, ScrollToPosition.Start, true);
            }
        }
    }
}
