/*
 * Lists the warranty coverages and the install and ship dates for one unit. OnInitialized fills
 * the screen immediately from the Warranty passed in, and LoadItemsCommand fetches it again from
 * the warranty service by serial number and customer id. Both paths go through refreshData, so the
 * filtering and date handling are the same for each.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using PubSub;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class WarrantyListViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IWarrantyService _dataStore;
        private DateTime? _installDate;
        private DateTime? _shipDate;
        private bool _islistRefreshing;
        private ICommand _loadItemsCommand;

        public ObservableCollection<WarrantyCoverage> Items { get; set; } = new ObservableCollection<WarrantyCoverage>();
        public DateTime? InstallDate { get => _installDate; set => RaiseAndSetIfChanged(ref _installDate, value); }
        public DateTime? ShipDate { get => _shipDate; set => RaiseAndSetIfChanged(ref _shipDate, value); }
        public bool IsListRefreshing { get => _islistRefreshing; set => RaiseAndSetIfChanged(ref _islistRefreshing, value); }
        public string Model { get; private set; }
        public string ModelDisplay { get; private set; }
        public string SerialNumber { get; private set; }
        public string CustomerId { get; private set; }
        public string ProductShortDescription { get; private set; }

        public WarrantyListViewModel(IWarrantyService dataStore, IBaseViewModelArgs args) : base(args)
        {
            _dataStore = dataStore;
        }

        /// <summary>
        /// The object parameter is ignored; each run reloads from the service.
        /// </summary>
        public ICommand LoadItemsCommand => _loadItemsCommand ?? (_loadItemsCommand = new Command<object>(async (o) =>
        {
            await OnLoadView();
        }));

        public override async Task OnInitialized(params object[] args)
        {
            // Positional layout: 0 serial number, 1 model, 2 short description, 3 display model, 4
            // Warranty, 5 customer id. SerialNumber and CustomerId must be set here for
            // LoadItemsCommand to query correctly.
            SerialNumber = (string)args[0];
            Model = (string)args[1];
            ProductShortDescription = (string)args[2];
            ModelDisplay = (string)args[3];
            CustomerId = (string)args[5];
            // A null Warranty here throws inside refreshData before the base initialization runs.
            refreshData((Warranty)args[4]);
            await base.OnInitialized(args);
        }

        private async Task OnLoadView()
        {
            try
            {
                // IsListRefreshing stays true during the fetch and is reset in finally. An error
                // is shown in an alert and then logged, and because refreshData is never reached,
                // the current items stay in place.
                IsListRefreshing = true;
                refreshData(await _dataStore.GetWarrantyForSerialNumberAsync(SerialNumber, CustomerId));
            }
            catch (Exception ex)
            {
                await ShowAlert(ex.Message, "Ok", "Confirm");
                this.LogError(this, ex);
            }
            finally
            {
                IsListRefreshing = false;
            }
        }

        private void refreshData(Warranty warranty)
        {
            // Coverages whose CoverageType is null, empty or whitespace are dropped; for example,
            // types Parts, blank and null leave one item.
            Items.Replace(warranty.Coverages.Where(x => !string.IsNullOrWhiteSpace(x.CoverageType)));
            InstallDate = warranty.InstallDate;
            ShipDate = warranty.ShipDate;
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            // Each time the screen is shown, records a page-load analytics event tagged with the
            // runtime platform.
            Analytics.TrackEvent(JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.WarrantyPageLoaded, new System.Collections.Generic.Dictionary<string, string>()
            {
                {JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.Platform,Xamarin.Forms.Device.RuntimePlatform }
            });
        }
    }
}
