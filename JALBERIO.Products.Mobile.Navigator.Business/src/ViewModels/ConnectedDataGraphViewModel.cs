/*
 * Plots two series of connected-unit readings, one for an input metric and one for an output
 * metric, together with the unit's attribute list, and lets the user narrow them to a range of
 * hours. OnInitialized reads five strings and a ProductDetailData from args and then calls
 * LoadData. LoadData fetches the attributes and both series, keeps the raw series in the
 * unfiltered collections and copies them into the bound ones. FilterResultsCommand rebuilds the
 * bound collections from the raw ones, using RangeStartHoursBack and RangeEndHoursBack.
 * ShowSettingsCommand toggles the settings panel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class ConnectedDataGraphViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IProductAttributeService _dataService;
        private IConnectedDataService _connectedDataService;
        private IConnectedUnitAttributeService _connectedUnitAttributeService;

        public ObservableCollection<ConnectedUnitAttribute> Attributes { get; }
        public ObservableCollection<ConnectedData> Attribute1Items { get; set; } = new ObservableCollection<ConnectedData>();
        public ObservableCollection<ConnectedData> Attribute2Items { get; set; } = new ObservableCollection<ConnectedData>();

        public string ModelDisplay { get; private set; }
        public string Model { get; private set; }
        public string SerialNumber { get; private set; }
        public string BrandCode { get; private set; }
        public string ProductShortDescription { get; private set;}

        /// <summary>
        /// Each attribute name goes to GetItemsAsync with its paired metric id. The input pair
        /// fills series 1 and the output pair fills series 2.
        /// </summary>
        private static string inputAttribute = "ENTERING COND LIQUID TEMP";
        private static string inputMetricId = "b9efe810-2759-44ba-af70-60fb616b13e4";
        private static string outputAttribute = "LEAVING CHILLED LIQUID TEMP";
        private static string outputMetricId = "65421e40-a10d-4856-b935-a730a37cd98f"; 

        /// <summary>
        /// Full fetched series. Filtering always starts from these, so widening the range after
        /// narrowing it brings points back without fetching again.
        /// </summary>
        private ObservableCollection<ConnectedData> _unfilteredAttribute1Items = new ObservableCollection<ConnectedData>();
        private ObservableCollection<ConnectedData> _unfilteredAttribute2Items = new ObservableCollection<ConnectedData>();

        /// <summary>
        /// Offset in hours from midnight today. -168 is 7 × 24, so the range starts at midnight
        /// seven days before today.
        /// </summary>
        private int _rangeStartHoursBack = -168; // Default to showing past 7 days...
        /// <summary>
        /// Zero means the range ends at the current time instead of at a midnight-based offset.
        /// </summary>
        private int _rangeEndHoursBack;

        private bool _isSettingsShown;

        private ICommand _showSettings;

        private ICommand _filterResultsCommand;

        public ConnectedDataGraphViewModel(IProductAttributeService dataService, IConnectedDataService connectedDataService, IConnectedUnitAttributeService connectedUnitAttributeService, IBaseViewModelArgs args) : base(args)
        {
            _dataService = dataService;
            _connectedDataService = connectedDataService;
            _connectedUnitAttributeService = connectedUnitAttributeService;

            // Get-only and created once; LoadData fills it with Replace.
            Attributes = new ObservableCollection<ConnectedUnitAttribute>();
            
        }

        public override async System.Threading.Tasks.Task OnShowScreen()
        {
            await base.OnShowScreen();
        }

        /// <summary>
        /// args[5] must be a ProductDetailData with a non-null NomenclatureList, because it is cast
        /// and GroupBy is called on it; a null list throws ArgumentNullException.
        /// </summary>
        public override async System.Threading.Tasks.Task OnInitialized(params object[] args)
        {
            SerialNumber = (string)args[0];
            Model = (string)args[1];
            ProductShortDescription = (string)args[2];
            BrandCode = (string)args[3];
            ModelDisplay = (string)args[4];

            ((ProductDetailData)args[5]).NomenclatureList.GroupBy(x => x.ModelChar + "|" + x.Heading).Select(x => new ObservableGroupCollection<string, NomenItem>(x));

            await LoadData();

            // The five string properties have private setters with no notification, so this single
            // call publishes them once LoadData has finished.
            RaiseAllPropertiesChanged();
            await base.OnInitialized(args);
        }

        public override async System.Threading.Tasks.Task OnInitializedInBackGround(params object[] args)
        {
            await base.OnInitializedInBackGround(args);
        }

        private async System.Threading.Tasks.Task LoadData()
        {
            // The asset id is a fixed value; it is not taken from args.
            Attributes.Replace(await _connectedUnitAttributeService.GetItemsByAssetIdAsync("3d5e38cd-9558-4ade-a99e-e166cd2a8f45"));

            _unfilteredAttribute1Items.Replace(await _connectedDataService.GetItemsAsync(inputMetricId, inputAttribute));
            _unfilteredAttribute2Items.Replace(await _connectedDataService.GetItemsAsync(outputMetricId, outputAttribute));

            // The first view shows everything that was fetched, not the default seven days, until
            // FilterResultsCommand runs.
            Attribute1Items.Replace(_unfilteredAttribute1Items);
            Attribute2Items.Replace(_unfilteredAttribute2Items);
        }

        /// <summary>
        /// Example at 14:00 with start -168 and end 0: the range runs from midnight seven days ago
        /// to now. With end -24 it stops at midnight yesterday. Both bounds are inclusive, and a
        /// start later than the end leaves both series empty.
        /// </summary>
        private void FilterResults()
        {
            // Create date start and end timestamps...
            var startDate = DateTime.Now.Date.AddHours(_rangeStartHoursBack);
            var endDate = _rangeEndHoursBack != 0 ? DateTime.Now.Date.AddHours(_rangeEndHoursBack) : DateTime.Now;

            // Filter the dates
            Attribute1Items.Replace(_unfilteredAttribute1Items.Where(x => x.DateCollected >= startDate && x.DateCollected <= endDate));
            Attribute2Items.Replace(_unfilteredAttribute2Items.Where(x => x.DateCollected >= startDate && x.DateCollected <= endDate));
        }

        /// <summary>
        /// Plain setters with no notification; new values take effect only on the next
        /// FilterResultsCommand.
        /// </summary>
        public int RangeStartHoursBack { get => _rangeStartHoursBack; set => _rangeStartHoursBack = value; }
        public int RangeEndHoursBack { get => _rangeEndHoursBack; set => _rangeEndHoursBack = value; }

        public bool IsSettingsShown { get => _isSettingsShown; set { _isSettingsShown = value; RaisePropertyChanged(nameof(IsSettingsShown)); } }

        /// <summary>
        /// The toggle runs synchronously; Task.FromResult only wraps the assignment so it can be
        /// awaited.
        /// </summary>
        public ICommand ShowSettingsCommand => _showSettings ?? (_showSettings = new Command(async () => await System.Threading.Tasks.Task.FromResult(IsSettingsShown = !IsSettingsShown)));

        public ICommand FilterResultsCommand => _filterResultsCommand ?? (_filterResultsCommand = new Command(() => FilterResults()));
    }
}
