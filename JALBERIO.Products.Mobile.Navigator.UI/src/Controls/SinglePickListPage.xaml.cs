/*
 * Shows a popup for picking one entry from a searchable list, backed by a SinglePickListViewModel
 * taken from the binding context. Search text goes to the view model's SearchCommand, and
 * background taps and the back button go to CancelCommand. Each indicator label gets a check icon
 * when its bound item matches the selected text.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [ViewFor(typeof(SinglePickListViewModel))]
    public partial class SinglePickListPage : Rg.Plugins.Popup.Pages.PopupPage, ISelfRegistration
    {
        /// <summary>
        /// Attached int property with default 1, read and written through GetHasBorder and
        /// SetHasBorder.
        /// </summary>
        public static BindableProperty SetHeightProperty = 
            BindableProperty.CreateAttached(
                "SetHeight", typeof(int),
                typeof(SinglePickListPage), 
                1, BindingMode.OneWay);

        public static int GetHasBorder(BindableObject view)
        {
            return (int)view.GetValue(SetHeightProperty);
        }

        public static void SetHasBorder(BindableObject view, int value)
        {
            view.SetValue(SetHeightProperty, value);
        }

        private SinglePickListViewModel _vm;

        public SinglePickListPage()
        {
            InitializeComponent();
         
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Caching the cast lets the handlers below reach the view model. A null context leaves
            // _vm null, and a context of another type throws.
            _vm = (SinglePickListViewModel)BindingContext;
        }

        private void JALBERIOSearchBar_TextChanged(
            object sender, 
            TextChangedEventArgs e)
        {
            // Empty text runs SearchCommand too, so clearing the search shows the whole list again.
            if(e?.NewTextValue != null)
            {
                _vm?.SearchCommand.Execute(e?.NewTextValue);
            }
        }

        private void BackgroundClicked(object sender, System.EventArgs e)
        {
            _vm.CancelCommand.Execute(null);
        }

        protected override bool OnBackButtonPressed()
        {
            _vm.CancelCommand.Execute(null);
            // Returning true marks the back press as handled, so the default back navigation does
            // not run.
            return true;
        }

        private void FrameBackgroundClicked(object sender, System.EventArgs e)
        {
        }

        private void IndicatorLabel_BindingContextChanged(object sender, System.EventArgs e)
        {
            if(sender is Label label
                && _vm != null)
            {
                // Matching ignores case: a context of "Berlin" and a SelectedText of "BERLIN" both
                // become "berlin" and get the icon. A null SelectedText never matches, and a label
                // that doesn't match keeps its text.
                if(sender is Label bindedLabel
                    && $"{bindedLabel.BindingContext}".ToLower().Equals(_vm.SelectedText?.ToLower()))
                {
                    label.Text = FontAwesomeIcon.CheckCircle;
                }
            }
        }
    }
}
