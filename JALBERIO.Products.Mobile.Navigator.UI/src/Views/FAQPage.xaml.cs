/*
 * Shows the FAQ entries from an FAQViewModel in a bindable stack layout and scrolls the page when
 * an entry's expander is tapped. The view model gets this page's refresh method as a callback, so
 * it can rebind the list whenever its data changes. If the list already has items when the binding
 * context is set, it is bound at once. A tapped expander is scrolled to the top of the scroll
 * view.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    using System;
    using System.Linq;
    using JALBERIO.Core.Mobile.Framework.Contracts;
    using JALBERIO.Core.Mobile.UI.Application;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
    using JALBERIO.Products.Mobile.Navigator.UI.Controls;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using EventHandlerBehavior = Behaviors.EventHandlerBehavior;
    using InvokeCommandAction = Behaviors.InvokeCommandAction;

    /// <summary>
    /// FAQPage class.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ViewFor(typeof(FAQViewModel))]
    public partial class FAQPage : NavMasterContentPage, ISelfRegistration
    {
        private FAQViewModel vm = null;

        /// <summary>
        /// FAQPage constructor.
        /// </summary>
        /// <param name="args">IMasterContentPageArgs value.</param>
        public FAQPage(IMasterContentPageArgs args)
            : base(args)
        {
            this.InitializeComponent();            
        }

        /// <summary>
        /// OnBindingContextChanged method.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // The as-cast gives null for any other binding context, and then nothing is wired up.
            this.vm = this.BindingContext as FAQViewModel;

            if (this.vm != null)
            {
                // Hands the refresh callback to the view model so it can rebind the list after
                // loading items.
                this.vm.UpdateViewAction = this.UpdateViewAction;

                // An empty list is not bound here and waits for the view model to call the
                // callback.
                if (this.vm.FAQList.Any())
                {
                    this.UpdateViewAction();
                }
            }

            base.OnBindingContextChanged();
        }
    
        /// <summary>
        /// UpdateViewAction method.
        /// </summary>
        private void UpdateViewAction()
        {
            BindableLayout.SetItemsSource(this.stkMainLayout, this.vm?.FAQList);
        }

        /// <summary>
        /// Expander Tapped Handler.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e"> EventArgs value.</param>
        private async void Expander_Tapped(object sender, EventArgs e)
        {
            Expander expander = sender as Expander;

            // When expanded, the target is the ContentView that is the second child of the
            // expander's first StackLayout child. Otherwise the target is the expander itself.
            if (expander.IsExpanded)
            {
                ContentView tappedSpace = (expander?.Children[0] as StackLayout)?.Children[1] as ContentView;
                // Animated scroll that aligns the target with the top of the scroll view.
                await this.ScrollViewContainer.ScrollToAsync(tappedSpace, ScrollToPosition.Start, true);
            }
            else
            {
                await this.ScrollViewContainer.ScrollToAsync(expander, ScrollToPosition.Start, true);
            }
        }
    }
}
