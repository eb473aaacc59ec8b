/*
 * Code-behind for a question template that, on tap, passes its own bound item to the parent list
 * view model's pick-list command.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerSelectionQuestionDisplayTemplate : BaseParentBindableView
    {
        public PickerSelectionQuestionDisplayTemplate()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The `as` cast yields null when the parent context is another type, so the `is` check
            // fails and the tap does nothing.
            StartupCategoryListViewModel viewmodel = ParentBindingContext as StartupCategoryListViewModel;
            if (viewmodel is StartupCategoryListViewModel)
            {
                // Passes this template's own BindingContext, not the parent's; a null command is
                // skipped.
                viewmodel.ShowPickListCommand?.Execute(this.BindingContext);
            }
        }           
    }
}
