/*
 * View model for the forced app-update popup. ForceUpdateService passes it an Action<bool> as the
 * first initialization argument, and the update command calls that action with true. Every other
 * override only calls the base implementation.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Essentials;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate
{
    public class AppUpdatePopupViewModel : BaseViewModelEx, ISelfRegistration
    {
        public AppUpdatePopupViewModel(IBaseViewModelArgs args) : base(args)
        {

        }
        /// <summary>
        /// Null until OnInitialized receives an Action&lt;bool&gt;; while it is null the update
        /// command does nothing.
        /// </summary>
        private Action<bool> ResultAction { get; set; }

        public Command UpdateCommand
        {
            // A new Command is created on every read of the property.
            get { return new Command(OpenStoreAsync); }
        }

        private async void OpenStoreAsync(object obj)
        {
            // Only true is ever passed; the shown code has no path that reports false.
            ResultAction?.Invoke(true);
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public override async Task OnClosing()
        {
            await base.OnClosing();
        }

        public override async Task OnHideScreen()
        {
            await base.OnHideScreen();
        }

        public override async Task OnInitialized(params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                // The "as" cast leaves the action null when the first argument is of another type,
                // and arguments after the first are ignored.
                ResultAction = args[0] as Action<bool>;                
            }
            await base.OnInitialized(args);
        }

        public override async Task OnInitializedInBackGround(params object[] args)
        {
            await base.OnInitializedInBackGround(args);
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
        }

        public override async Task<bool> OnValidation()
        {
            return await base.OnValidation();
        }

        public override void SearchTextChanged(string text)
        {
            base.SearchTextChanged(text);
        }

        public override async Task ShowAlert(string message, string okText = "Ok", string title = "Confirm")
        {
            await base.ShowAlert(message, okText, title);
        }

        public override async Task<bool> ShowConfirmation(string message, string okText = "Ok", string cancelText = "Cancel", string title = "Confirm")
        {
            return await base.ShowConfirmation(message, okText, cancelText, title);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        protected override async Task NavigateBack()
        {
            await base.NavigateBack();
        }

        protected override async Task NavigateBackToRoot()
        {
            await base.NavigateBackToRoot();
        }
    }
}
