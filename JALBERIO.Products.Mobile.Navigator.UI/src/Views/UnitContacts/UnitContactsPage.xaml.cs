/*
 * Page for the unit contacts view model: it renders a phone list whose item views come from a
 * template loaded in code, and it shows a localized alert when a phone number can't be found.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts
{
    [ViewFor(typeof(UnitContactsViewModel))]
    public partial class UnitContactsPage : NavMasterContentPage, ISelfRegistration
    {
        public UnitContactsPage(IMasterContentPageArgs args)
            : base(args)
        {
            InitializeComponent();
            // PhoneListLayout exists only after InitializeComponent; the loader delegate builds a
            // new view for each bound item.
            BindableLayout.SetItemTemplate(PhoneListLayout, new DataTemplate(new ContactTemplateLoader().LoadDataTemplate));
        }

        /// <summary>
        /// Returns void to match the event-handler signature.
        /// </summary>
        private async void InvalidPhoneNumberHandler(object sender, EventArgs e)
        {
            // Title, message and button text are looked up by display-text ID.
            await DisplayAlert(this.GetDisplayTextById("mobNav_MessageHint"), this.GetDisplayTextById("mobNav_CouldNotFindPhoneNumberMessage"), this.GetDisplayTextById("mobNav_DoneTitleText"));
        }
    }
}
