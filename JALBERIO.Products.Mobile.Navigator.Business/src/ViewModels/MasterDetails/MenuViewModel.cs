/*
 * Side-menu view model that, while it is on screen, reacts to each LoginStateChanged message on
 * the default hub by calling RaiseLoginStateChange.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails
{
    using System;
    using System.Threading.Tasks;
    using Core;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Util;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
    using JALBERIO.Products.Mobile.Navigator.Core.Messages;
    using PubSub;
    using Xamarin.Forms;

    public class MenuViewModel : BaseViewModelEx, ISelfRegistration
    {
        IBaseViewModelArgs args;
        public MenuViewModel(IBaseViewModelArgs args) : base(args)
        {
            this.args = args;
        }

        public override Task OnShowScreen()
        {
            // A subscription is added on every show and OnHideScreen removes it again, so show and
            // hide calls must stay paired.
            Hub.Default.Subscribe<LoginStateChanged>((msg) =>
            {
                RaiseLoginStateChange();
            });
            return base.OnShowScreen();
        }

        public override Task OnHideScreen()
        {
            Hub.Default.Unsubscribe<LoginStateChanged>();
            return base.OnHideScreen();
        }
    }
}
