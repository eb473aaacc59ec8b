/*
 * Shows the detail screen for one product as a list of tiles and routes a tapped tile to the
 * matching document screen. OnInitialized reads six arguments from the caller, stores the product
 * fields and starts SetProductDetailsTiles. That method adds the wiring and nomenclature tiles and
 * one more tile for each recognised file category in the control document fetched for the serial
 * number. TileSelectionChanged hands the chosen tile to NavigationToDocuments, which opens the
 * nomenclature list, the login screen or the category document list, passing on the fetched
 * sections kept in AllSectionList.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Products
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using JALBERIO.Core.Mobile.Framework.Contracts.Models;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Core;
    using JALBERIO.Products.Mobile.Navigator.Business.Enums;
    using JALBERIO.Products.Mobile.Navigator.Business.Locale;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
    using JALBERIO.Products.Mobile.Navigator.Core.Models;
    using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
    using JALBERIO.Products.Mobile.Navigator.Business.Util;
    using System.Collections.ObjectModel;
    using Xamarin.Forms;

    public class ProductDetailViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IProductAttributeService _dataService;
        private ProductDetailData _productDetails;
        private GenericListItem _selectedItem;
        private IConfiguration _configuration;
        private IStartupFormService _formService;
        public IProductAttributeService _selNavDataStore;
        private ObservableCollection<GenericListItem> productsDetailsList;
        /// <summary>
        /// Holds the sections from the last control-document fetch that returned any; it stays null
        /// until one does and is passed unchanged to CategoryDocumentListViewModel.
        /// </summary>
        public List<Section> AllSectionList { get; private set; }

        public string ModelDisplay { get; private set; }

        public string Model { get; private set; }

        public string SerialNumber { get; private set; }

        public string BrandCode { get; private set; }

        public string ProductShortDescription { get; private set; }

        public IAsyncCommand<GenericListItem> TileSelectionChanged { get; set; }

        /// <summary>
        /// Setting null stores the value but raises no change notification, so only non-null
        /// selections reach the view.
        /// </summary>
        public GenericListItem SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                if (value != null)
                {
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        public ObservableCollection<GenericListItem> ProductsDetailsList
        {
            get
            {
                return productsDetailsList;
            }
            set => RaiseAndSetIfChanged(ref productsDetailsList, value);
        }
        /// <summary>
        /// The list starts empty so bindings have a collection before OnInitialized fills it.
        /// </summary>
        public ProductDetailViewModel(IProductAttributeService dataService, IProductAttributeService selNavDataStore, IConfiguration configuration, IBaseViewModelArgs args, IStartupFormService formService) : base(args)
        {
            _dataService = dataService;
            _selNavDataStore = selNavDataStore;
            _configuration = configuration;
            _formService = formService;
            ProductsDetailsList = new ObservableCollection<GenericListItem>();

            // Runs only when CanExecute allows it; IsExecuting is set for the whole run and
            // cleared in finally, so a null item or a failed navigation still leaves it false
            // afterwards.
            TileSelectionChanged = new AsyncCommand<GenericListItem>(async (selectedItem) =>
            {
                try
                {
                    IsExecuting = true;
                    if (selectedItem == null)
                        return;

                    //navigation code 
                    await NavigationToDocuments(selectedItem);
                }
                finally
                {
                    IsExecuting = false;
                }
            }, _ => CanExecute());

            // Assigning null here raises no notification, per the SelectedItem setter.
            SelectedItem = null;
        }

        /// <summary>
        /// Maps the tapped tile's menu value to a destination; Contact, and any value without a
        /// case, do nothing.
        /// </summary>
        private async Task NavigationToDocuments(GenericListItem genericListItem)
        {
            switch (genericListItem.MenuItemEnum)
            {
                case MenuListItemEnum.Nomenclature:
                    // Nomenclature navigation happens only after OnInitialized has stored product
                    // data.
                    if (_productDetails != null)
                    {
                        // Passes the same six-slot order that OnInitialized reads, with spaces
                        // removed from the display model, e.g. "AB 12" becomes "AB12".
                        object[] args = { SerialNumber, Model, ProductShortDescription, BrandCode, ModelDisplay.Replace(" ", ""), _productDetails };
                        await NavigateTo<ProductNomenclatureListViewModel>(args);
                    }
                    break;
                // The supplemental drawings tile opens the weights and rigging document type.
                case MenuListItemEnum.Supplemental_Drawings_Report:
                   await navigateToDocumentListVM(DocumentTypes.WEIGHTS_RIGGING);
                    break;
                case MenuListItemEnum.Wiring:
                  await  navigateToDocumentListVM(DocumentTypes.WIRING_DIAGRAMS);
                    break;
                case MenuListItemEnum.Report:
                  await  navigateToDocumentListVM(DocumentTypes.INSTALL_OPERATIONS);
                    break;
                case MenuListItemEnum.Literate:
                 await   navigateToDocumentListVM(DocumentTypes.ENGINEERING_GUIDE);
                    break;
                case MenuListItemEnum.UnitDrawing:
                  await  navigateToDocumentListVM(DocumentTypes.UNIT_DRAWING);
                    break;
                case MenuListItemEnum.EndOfLineReport:
                    await navigateToDocumentListVM(DocumentTypes.END_OF_LINE_REPORT);
                    break;
                case MenuListItemEnum.PerformanceReport:
                    await navigateToDocumentListVM(DocumentTypes.PERFORMANCE_REPORT);
                    break;
                case MenuListItemEnum.Contact:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Performance and end-of-line reports need a logged-in session, so when not logged in
        /// these two go to the login screen; every other type, logged in or not, opens the category
        /// list with the type, serial number, model and all sections.
        /// </summary>
        private async Task navigateToDocumentListVM(DocumentTypes documentTypes)
        {
            if (!Currentsession.IsLoggedIn && (documentTypes == DocumentTypes.PERFORMANCE_REPORT || documentTypes == DocumentTypes.END_OF_LINE_REPORT))
                await NavigateTo<LoginViewModel>();
            else
                await NavigateTo<CategoryDocumentListViewModel>(documentTypes, SerialNumber, Model, AllSectionList);
        }

        public override async Task OnInitializedInBackGround(params object[] args)
        {
            RaisePropertyChanged(nameof(OnInitializedInBackGround));

            await base.OnInitializedInBackGround(args);
        }

        /// <summary>
        /// Expects at least six arguments in the order serial number, model, short description,
        /// brand code, display model and ProductDetailData; fewer throws IndexOutOfRangeException
        /// and a wrong type throws InvalidCastException at the matching cast.
        /// </summary>
        public override Task OnInitialized(params object[] args)
        {
            SerialNumber = (string)args[0];
            Model = (string)args[1];
            ProductShortDescription = (string)args[2];
            BrandCode = (string)args[3];
            ModelDisplay = (string)args[4];
            _productDetails = (ProductDetailData)args[5];
            // Tiles are built only after all six fields are set, since the fetch reads
            // SerialNumber and ModelDisplay.
            SetProductDetailsTiles();
            return base.OnInitialized(args);
        }

        /// <summary>
        /// Builds two fixed tiles, then up to four more from the control document, then sorts by
        /// Index so the order is nomenclature 0, wiring 1, supplemental drawings 2, unit drawing 3,
        /// performance report 4 and end-of-line report 5, whatever order they were added in.
        /// </summary>
        private async Task SetProductDetailsTiles()
        {
            var productList = new List<GenericListItem>();

            productList.Add(new GenericListItem()
            {
                Title = AppResources.WiringDiagramsText,
                Description = AppResources.WiringDiagramsDescription,
                MenuItemEnum = MenuListItemEnum.Wiring,
                Index = 1,
                Icon = SVGResources.Wire,
            });

            productList.Add(new GenericListItem()
            {
                Title = AppResources.NomenclatureText,
                Description = AppResources.NomenclatureDescription,
                MenuItemEnum = MenuListItemEnum.Nomenclature,
                Index = 0,
                Icon = SVGResources.Nomen,
            });

            SectionList sectionList = null;

            // The wait message covers only the remote fetch; spaces in the display model are
            // removed, and a null display model is passed as null.
            using (var waitScopeHandler = new WaitMessageHandler(this,AppResources.Global_PleaseWait))
            {
               sectionList = await _formService.GetControlDocument(SerialNumber, DocumentFilter.ProductDetailsPage.ToString(), ModelDisplay?.Replace(" ", ""));
            }

            // A null result, a null section list or an empty one adds no category tiles and leaves
            // AllSectionList unchanged.
            if (sectionList != null && sectionList.Section != null && sectionList.Section.Any())
            {
                AllSectionList = sectionList.Section;
                // Grouping by FileCategory gives at most one tile per category, however many
                // sections share it.
                var groupingResult = sectionList.Section.GroupBy(Section => Section.FileCategory);

                foreach (var group in groupingResult)
                {
                    DocumentFilter category;
                    // The category text becomes an enum name by turning spaces into underscores,
                    // e.g. "Unit Drawing" parses to Unit_Drawing; parsing is case-sensitive, and
                    // text that fails to parse or parses to another filter adds no tile.
                    bool success = Enum.TryParse(group.Key.Replace(' ', '_'), out category);
                    if (success)
                    {
                        switch (category)
                        {
                            case DocumentFilter.Performance_Report:
                                // Performance, unit drawing and end-of-line tiles take their title
                                // from the category text itself, while the supplemental tile uses
                                // a resource string instead.
                                productList.Add(new GenericListItem()
                                {
                                    Title = group.Key,
                                    Description = AppResources.PerformanceReportDescription,
                                    MenuItemEnum = MenuListItemEnum.PerformanceReport,
                                    Index = 4,
                                    Icon = SVGResources.PerfomReport
                                });
                                break;
                            case DocumentFilter.Unit_Drawing:
                                productList.Add(new GenericListItem()
                                {
                                    Title = group.Key,
                                    Description = AppResources.UnitDrawingDescription,
                                    MenuItemEnum = MenuListItemEnum.UnitDrawing,
                                    Index = 3,
                                    Icon = SVGResources.UnitDiagram
                                });
                                break;
                            case DocumentFilter.Supplemental_Drawings_Report:
                                productList.Add(new GenericListItem()
                                {
                                    Title = AppResources.RiggingAndSupplementalDrawingsText,
                                    Description = AppResources.RiggingAndSupplementalDrawingsDescription,
                                    MenuItemEnum = MenuListItemEnum.Supplemental_Drawings_Report,
                                    Index = 2,
                                    Icon = SVGResources.SuppDrawingRep
                                });
                                break;
                            case DocumentFilter.End_Of_Line_Report:
                                productList.Add(new GenericListItem()
                                {
                                    Title = group.Key,
                                    Description = AppResources.EndOfLineReportDescription,
                                    MenuItemEnum = MenuListItemEnum.EndOfLineReport,
                                    Index = 5,
                                    Icon = SVGResources.EOLRep
                                });
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // A new collection replaces the old one, so the setter always raises a change for
            // ProductsDetailsList.
            ProductsDetailsList = new ObservableCollection<GenericListItem>(productList.OrderBy(product => product.Index).ToList());
        }

        /// <summary>
        /// The base call runs first, making this the current view model, before the page-loaded
        /// analytics event is sent with the runtime platform name.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.ProductDetailsPageLoaded, new Dictionary<string, string>
            {
                { GlobalConstants.AnalyticsStringConstants.Platform, Xamarin.Forms.Device.RuntimePlatform }
            });
        }
    }
}
