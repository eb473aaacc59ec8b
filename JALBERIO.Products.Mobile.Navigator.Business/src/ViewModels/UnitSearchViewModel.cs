/*
 * Looks up a unit by serial number and, when a match is found, opens ProductHomeViewModel with the
 * returned item. The bound command and the public ValidateAndNavigateHome method both route
 * through NavigateToProductScreen. That method rejects blank input, checks for a network, fetches
 * the item and shows an alert when nothing matches.
 */
using System;
using System.Threading.Tasks;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class UnitSearchViewModel : BaseViewModelEx, ISelfRegistration
    {
        private string _message;
        private IDisplayMessageService displayService;
        public IProductHomeService _dataStore;
        public IAsyncCommand<string> ValidateAndNavigateHomeCommand { get; set; }
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        public UnitSearchViewModel(IProductHomeService dataStore, IBaseViewModelArgs args) : base(args)
        {
            displayService = args.DisplayMessageService;
            _dataStore = dataStore;
            // The command parameter is the entered serial number, and the base class's CanExecute
            // gates it.
            ValidateAndNavigateHomeCommand = new AsyncCommand<string>(async (string serialNumber) =>
            {
                await NavigateToProductScreen(serialNumber);
            }, (string _) => CanExecute());
        }

        public async Task ValidateAndNavigateHome(string serialNumber)
        {
            await NavigateToProductScreen(serialNumber);
        }

        private async Task NavigateToProductScreen(string serialNumber)
        {
            // Blank or whitespace input shows an alert and performs no lookup.
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                await displayService.ShowAlertMessage(AppResources.UnitSearchPage_Title, AppResources.UnitSearchPage_EnterSerialNo);
                return;
            }

            try
            {
                // Returns when the network check fails. The finally block still runs and resets
                // flags that were never set.
                if (!this.ShouldProceedOrNotifyIfNoNetwork())
                    return;

                // The busy flags are reset in finally even when the lookup throws, but the
                // exception itself is not caught here.
                IsExecuting = true;
                IsBusy = true;
                var item = await _dataStore.GetItemsForSerialNumberAsync(serialNumber);
                // A null result, or one without a SerialNumber, counts as not found, and the alert
                // text is formatted with the entered serial.
                if (item == null || item.SerialNumber == null)
                {
                    await this.displayService.ShowAlertMessage(AppResources.UnitSearchPage_Title, String.Format(AppResources.UnitSearch_ProductNotFoundMsg, serialNumber));
                    return;
                }
                await this.NavigateTo<ProductHomeViewModel>(item);
            }
            finally
            {
                IsBusy = false;
                IsExecuting = false;
            }
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent(JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.UnitInformationPageLoaded, new System.Collections.Generic.Dictionary<string, string>()
            {
                {JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.Platform,Xamarin.Forms.Device.RuntimePlatform }
            });
        }
    }
}
