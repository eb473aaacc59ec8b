/*
 * Shows the parts for one product category as a fixed list of six parts; no service is called to
 * build it. OnInitialized reads four positional string arguments and then fills Items through
 * OnLoadView. LoadItemsCommand refills the same collection on a pull-to-refresh and then turns off
 * the refresh indicator. Setting SelectedItem to a part opens the detail view model and passes
 * that part to it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Essentials;
using System.Collections.Generic;
using Xamarin.Forms;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class CategoryPartsListViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IWarrantyService _dataStore;

        /// <summary>
        /// Holds the last selected part; it can be null when the list clears its selection.
        /// </summary>
        private PartInventory _selectedItem;

        /// <summary>
        /// Created on the first read of LoadItemsCommand and reused after that.
        /// </summary>
        private ICommand _loadItemsCommand;

        public ObservableCollection<PartInventory> Items { get; set; }
        /// <summary>
        /// The setter raises no change notification, so LoadItemsCommand raises PropertyChanged for
        /// this property itself after resetting it.
        /// </summary>
        public bool IsListRefreshing { get; set; }
        public string Model { get; private set; }
        public string SerialNumber { get; private set; }
        public string ProductShortDescription { get; private set; }
        /// <summary>
        /// Set from the fourth initialization argument. Unlike the other three strings, its setter
        /// is public.
        /// </summary>
        public string ModelDisplay { get; set; }

        /// <summary>
        /// Fixed image address that is exposed read-only through CategoryImageUrl; no member of
        /// this class changes it.
        /// </summary>
        private string _categoryImageUrl = "https://c.searspartsdirect.com/lis_png/PLDM/10060017-00003.png";

        public CategoryPartsListViewModel(IWarrantyService dataStore, IBaseViewModelArgs args) : base(args)
        {
            _dataStore = dataStore;
            // Created only once; later loads clear and refill this same instance, so bindings keep
            // pointing at it.
            Items = new ObservableCollection<PartInventory>();

           
        }
        public PartInventory SelectedItem
        {
            get => _selectedItem;
            // The value is stored before navigating. A null value only clears the selection and
            // does not navigate.
            set
            {
                _selectedItem = value;

                //if we have a valid item, go to the details page
                if (value != null)
                    NavigateTo<PartDetailViewModel>(value);
            }
        }

        /// <summary>
        /// OnLoadView is awaited before the flag is cleared, so the refresh indicator stays on
        /// until the list has been rebuilt.
        /// </summary>
        public ICommand LoadItemsCommand => _loadItemsCommand ?? (_loadItemsCommand = new Command(async o =>
        {
            await OnLoadView();
            IsListRefreshing = false;
            RaisePropertyChanged(nameof(IsListRefreshing));
        }));

        public string CategoryImageUrl => _categoryImageUrl;

        /// <summary>
        /// args must hold at least four strings in this order: serial number, model, short
        /// description, display model. Fewer than four throws IndexOutOfRangeException, and a
        /// non-string value throws InvalidCastException.
        /// </summary>
        public override async Task OnInitialized(params object[] args)
        {
            SerialNumber = (string)args[0];
            Model = (string)args[1];
            ProductShortDescription = (string)args[2];
            ModelDisplay = (string)args[3];

            // The items are loaded before the base initialization runs.
            await OnLoadView();

            await base.OnInitialized(args);
        }

        /// <summary>
        /// Clears Items and adds six fixed parts on every call, so each refresh through
        /// LoadItemsCommand replaces the list rather than growing it.
        /// </summary>
        private async Task OnLoadView()
        {
            try
            {
                Items.Clear();
                // Sends one analytics event on every load, including each refresh, tagged with the
                // platform name such as "iOS" or "Android".
                Analytics.TrackEvent($"PartCategoryList", new Dictionary<string, string>{
                        { "Device", Device.RuntimePlatform}
                });
                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-02926835000",
                    Description = "MANIFOLD,2 BURNER WITH ORIFICES, 65K",
                    DrawingNumber = "73",
                    ImageUrl = null,
                    PartAvailability = PartAvailability.Normal,
                    OnHandQuantity = 78,
                    QuantityUsed = 1,
                    Price = 115.55
                });

                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-07339394001",
                    Description = "SUPPORT,BURNER",
                    DrawingNumber = "69",
                    ImageUrl = null,
                    PartAvailability = PartAvailability.Normal,
                    OnHandQuantity = 6,
                    QuantityUsed = 1,
                    Price = 57.48
                });

                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-07339370001",
                    Description = "BOX,BURNER",
                    DrawingNumber = "70",
                    ImageUrl = null,
                    PartAvailability = PartAvailability.Normal,
                    OnHandQuantity = 18,
                    QuantityUsed = 1,
                    Price = 50.91
                });

                // Of the six entries, only this one has an image URL and back-order availability;
                // the other five have a null ImageUrl.
                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-02537499000",
                    Description = "SENSOR,FLAME,GAS",
                    DrawingNumber = "71",
                    ImageUrl = "https://www.metropac.com/woeimg/00356553.jpg",
                    PartAvailability = PartAvailability.BackOrder,
                    OnHandQuantity = 1,
                    QuantityUsed = 1,
                    Price = 38.36
                });

                // Only this entry is marked superseded, and only it sets SupersededPartNumber.
                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-32544123000",
                    Description = "KIT, VLV, GAS, WR SINGLE STAGE, J STYLE",
                    DrawingNumber = "72",
                    ImageUrl = null,
                    PartAvailability = PartAvailability.Superseded,
                    OnHandQuantity = 15,
                    QuantityUsed = 1,
                    Price = 94.32,
                    SupersededPartNumber = "S1-534234235235"
                });

                Items.Add(new PartInventory
                {
                    Category = AppResources.PartsListPage_Burner,
                    PartNumber = "S1-02547172000",
                    Description = "IGNITOR,SPARK",
                    DrawingNumber = "75",
                    ImageUrl = null,
                    PartAvailability = PartAvailability.Normal,
                    OnHandQuantity = 809,
                    QuantityUsed = 1,
                    Price = 21.09
                });

                // Awaits an already completed task; all the work above runs synchronously.
                await Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Items may then be only partly filled, and
                // LoadItemsCommand still clears its refresh flag afterwards.
                Logger.Error(ex.Message, ex);
            }
        }
    }
}
