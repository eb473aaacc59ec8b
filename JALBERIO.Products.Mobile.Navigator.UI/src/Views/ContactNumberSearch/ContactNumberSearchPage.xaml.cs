/*
 * Sizes the contact list to the page height on each layout pass and forwards button taps to
 * commands on the bound ContactNumberSearchViewModel. Both handlers pass the tapped button's own
 * BindingContext as the command parameter, so each command receives whatever object that button is
 * bound to.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    [ViewFor(typeof(ContactNumberSearchViewModel))]
    public partial class ContactNumberSearchPage : NavMasterContentPage, ISelfRegistration
    {
        public ContactNumberSearchPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // Runs on every size allocation, so the list keeps matching the page height when the
            // page is resized.
            ContactCollectionList.HeightRequest = height;
            base.OnSizeAllocated(width, height);
        }

        private void PhoneDialer_Handler(object sender, EventArgs e)
        {
            // The tap is ignored when the page isn't bound to this view model or the sender isn't
            // a Button.
            if (BindingContext is ContactNumberSearchViewModel vm)
            {
                if((sender as Button) is Button button)
                    vm.PhoneCommand.Execute(button.BindingContext);
            }
        }

        private void NoteDisplay_Handler(object sender, EventArgs e)
        {
            if (BindingContext is ContactNumberSearchViewModel vm)
            {
                if((sender as Button) is Button button)
                    vm.DisplayNoteCommand.Execute(button.BindingContext);
            }
        }
    }
}
