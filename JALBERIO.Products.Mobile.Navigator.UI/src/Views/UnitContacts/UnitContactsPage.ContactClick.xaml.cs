/*
 * Routes a click on a contact element to the UnitContactsViewModel found in that element's own
 * binding context, not the page's.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.DependencyInjection;
using JALBERIO.Framework.Core.Contracts.Enumerations;
using JALBERIO.Framework.Core.Contracts.Extensions;
using JALBERIO.Framework.Core.Contracts.Fody;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Constants;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts;

[ViewFor(typeof(UnitContactsViewModel))]
public partial class UnitContactsPage : NavMasterContentPage, ISelfRegistration
{
    /// <summary>
    /// The sender must be a View, or the cast below throws.
    /// </summary>
    private async void ContactClick(object sender, EventArgs e)
    {
        // A null binding context or one of another type fails the pattern match, so the click is
        // ignored.
        if (((View)sender).BindingContext is JALBERIO.Products.Mobile.Navigator.Business.ViewModels.UnitContactsViewModel viewModel)
        {
            viewModel.OnContactClick(sender);
        }
    }
}
