/*
 * Drives a product's home screen: a fixed menu of tiles, each bound to a command that opens a page
 * about one product unit. OnInitialized stores the product, derives the display model and builds
 * the menu. OnInitializedInBackGround then starts the detail and warranty lookups together and
 * loads the unit's documents into the shared session. The navigation commands wait on those stored
 * tasks before opening their page, so a tap made before loading ends still lands on loaded data.
 * Two flags, isLoaderRuning and isDocumentLoading, stop a second navigation or document load from
 * starting while one is running.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Products;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using PubSub;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Core.Mobile.Framework.Contracts;

using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    /// <summary>
    /// Base view model for the unit home screen; UnitHomePopupViewModel reuses it unchanged and
    /// only adds a close command.
    /// </summary>
    public class UnitHomeBaseViewModel : BaseViewModelEx, ISelfRegistration
    {
        #region Properties       
        /// <summary>
        /// Filled once in OnInitialized; its order is the on-screen order of the menu tiles.
        /// </summary>
        public ObservableCollection<GenericListItem> MenuList { get; set; } = new ObservableCollection<GenericListItem>();
        /// <summary>
        /// Model and ProductShortDescription are computed from this value, so the setter raises a
        /// change for every property rather than one name.
        /// </summary>
        public Product CurrentProduct
        {
            get => _currentProduct;
            set
            {
                _currentProduct = value;
                if (value != null)
                {
                    // An empty property name tells data bindings that all properties changed,
                    // which refreshes the derived Model and ProductShortDescription too. Setting
                    // null skips the notification, so bindings keep showing the previous product.
                    RaisePropertyChanged(string.Empty);
                }
            }
        }

        /// <summary>
        /// Nothing in this class sets this property; the details the commands use are kept in
        /// _productDetails instead.
        /// </summary>
        public ProductDetailData CurrentProductDetail
        {
            get => _currentProductDetail;
            set
            {
                _currentProductDetail = value;
                if (value != null)
                {
                    RaisePropertyChanged(string.Empty);
                }
            }
        }
        /// <summary>
        /// Set by checkLoginAndNavigate and cleared in the finally blocks of the navigation
        /// methods. While it is true, checkLoginAndNavigate and waitForDocumentsAndContinueWith do
        /// nothing, so a second tap during a running navigation is dropped.
        /// </summary>
        private bool isLoaderRuning = false;
        /// <summary>
        /// Set only around the document fetch in loadDocuments, so overlapping loads from
        /// background init, OnShowScreen or a command return early.
        /// </summary>
        private bool isDocumentLoading = false;

        public string SerialNumber { get; set; }
        public string ModelDisplay { get; set; }
        /// <summary>
        /// Null until CurrentProduct is set; the navigation arguments pass it through as is.
        /// </summary>
        public string Model => CurrentProduct?.Id;
        public string ProductShortDescription => CurrentProduct?.OrderDescription;
        /// <summary>
        /// Backed by a static field, so every instance of this view model sees and overwrites the
        /// same value.
        /// </summary>
        public string SFDCInstanceUrl
        {
            get => _sfdcInstanceUrl;
            set
            {
                _sfdcInstanceUrl = value;
            }
        }
        /// <summary>
        /// Also static, so the list is shared by all instances. This class only stores it;
        /// documents it loads go to Currentsession.Documents.
        /// </summary>
        public List<DocumentDetail> LiteratureList
        {
            get => _literatureList;
            set
            {
                _literatureList = value;
            }
        }
        /// <summary>
        /// Selecting a menu tile runs that tile's OnClick command with this view model as the
        /// parameter. Every navigation method sets the property back to null, so the same tile can
        /// be tapped again.
        /// </summary>
        public GenericListItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                if (_selectedItem != null)
                {
                    // Drops the default hub's LoginMessage subscriptions before the tile's command
                    // starts a new navigation.
                    PubSub.Hub.Default.Unsubscribe<LoginMessage>();
                    // Runs only for a non-null selection, so clearing SelectedItem never fires a
                    // command.
                    _selectedItem?.OnClick.Execute(this);
                }
                // Raised for null too, so the list view also clears its highlighted row.
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }


        /// <summary>
        /// Supplies the warranty task that GoToWarrantyPageAsync awaits, and the retry after a
        /// failed warranty lookup.
        /// </summary>
        private readonly IWarrantyService _warrantyStore;
        private ProductDetailData _productDetails;
        private QRSession __currentSession;
        /// <summary>
        /// Menu tile commands, created in the constructor and attached to tiles in OnInitialized.
        /// They are private because views reach them only through MenuList.
        /// </summary>
        private IAsyncCommand WarrantyCommand { get; set; }
        private IAsyncCommand IOTCommand { get; set; }
        private IAsyncCommand StartupJobSiteCommand { get; set; }
        private IAsyncCommand ControlsCommand { get; set; }
        private IAsyncCommand StartupFilesCommand { get; set; }
        private IAsyncCommand LiteratureCommand { get; set; }
        private IAsyncCommand ProductDetailCommand { get; set; }
        private IAsyncCommand ContactsCommand { get; set; }
        /// <summary>
        /// Filled by the background load and again when the warranty page opens; passed to
        /// WarrantyListViewModel.
        /// </summary>
        private Warranty _warranty;
        #endregion

        #region Constructor
        /// <summary>
        /// Only stores the services and builds the tile commands; no data is loaded until
        /// OnInitialized and OnInitializedInBackGround run.
        /// </summary>
        public UnitHomeBaseViewModel(IProductHomeService dataStore, IProductAttributeService selNavDataStore, IDocumentService ocDataStore, IWarrantyService warrantyStore, IBaseViewModelArgs args)
           : base(args)
        {
            // Cast straight to QRSession, so the session passed in args must be of that type or
            // construction throws InvalidCastException.
            __currentSession = (QRSession) args.CurrentSession;
            _dataStore = dataStore;
            _selNavDataStore = selNavDataStore;
            _docStore = ocDataStore;
            _warrantyStore = warrantyStore;
            // Each tile command wraps one GoTo method and gates it on the base class CanExecute.
            WarrantyCommand = new AsyncCommand(async () => { await GoToWarrantyPageAsync(); }, () => CanExecute(), null);
            IOTCommand = new AsyncCommand(async () => { await GoToIOTPageAsync(); }, () => CanExecute(), null);
            StartupJobSiteCommand = new AsyncCommand(async () => { await GoToStartupJobSiteAsync(); }, () => CanExecute(), null);
            ControlsCommand = new AsyncCommand(async () => { await GoToControlAsync(); }, () => CanExecute(), null);
            StartupFilesCommand = new AsyncCommand(async () => { await GoToStartupFileAsync(); }, () => CanExecute(), null);
            LiteratureCommand = new AsyncCommand(async () => { await GoToLiteratureAsync(); }, () => CanExecute(), null);
            ProductDetailCommand = new AsyncCommand(async () => { await GoToProductDetailAsync(); }, () => CanExecute(), null);
            ContactsCommand = new AsyncCommand(async () => { await GoToContactsAsync(); }, () => CanExecute(), null);


        }
        #endregion

        #region Command
        /// <summary>
        /// Waits for the background detail lookup, then opens the detail page only if details came
        /// back. Without a started lookup, the tap does nothing.
        /// </summary>
        public async Task GoToProductDetailAsync()
        {
            // Clears the tile selection first, so a repeated tap on the same tile registers as a
            // new selection.
            SelectedItem = null;
            if (_bgDetailsActivity != null)
            {
                using (WaitMessageHandler wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                {
                    // The continuation runs on the captured UI synchronization context, because
                    // navigation and the busy flags must change on the UI thread.
                    await this._bgDetailsActivity.ContinueWith(async (a) =>
                    {
                        try
                        {
                            IsExecuting = true;
                            if (_productDetails != null)
                            {
                                // ModelDisplay has spaces removed before it is passed on. For a
                                // premier unit shown as "ABCDE FGHIJ KL", the page receives
                                // "ABCDEFGHIJKL".
                                await NavigateTo<ProductDetailViewModel>(SerialNumber, Model, ProductShortDescription, CurrentProduct.BrandCode, ModelDisplay?.Replace(" ", ""), _productDetails);
                            }
                        }
                        finally
                        {
                            IsExecuting = false;
                            isLoaderRuning = false;
                        }

                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        /// <summary>
        /// Created lazily on first access and cached, so bindings that read the property again
        /// reuse one command instance.
        /// </summary>
        public ICommand VirtualModelCommand => _virtualModelCommand ?? (_virtualModelCommand = new Command(async () =>
        {
            SelectedItem = null;
            await NavigateTo<VirtualModelViewModel>(SerialNumber, Model, ProductShortDescription, CurrentProduct.BrandCode);
        }));

        /// <summary>
        /// Same pattern as GoToProductDetailAsync, but it opens the feature list and does not touch
        /// IsExecuting or the loader flag.
        /// </summary>
        public ICommand ProductFeatureCommand => _productFeatureCommand ?? (_productFeatureCommand = new Command(async () =>
        {
            SelectedItem = null;
            if (_bgDetailsActivity != null)
            {
                using (WaitMessageHandler wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                {
                    await this._bgDetailsActivity.ContinueWith(async (a) =>
                    {
                        if (_productDetails != null)
                        {
                            await NavigateTo<ProductFeatureListViewModel>(SerialNumber, Model, ProductShortDescription, CurrentProduct.BrandCode, ModelDisplay?.Replace(" ", ""), _productDetails);
                        }

                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }));

        /// <summary>
        /// Needs no loaded details, so it navigates at once without waiting on background tasks.
        /// </summary>
        public ICommand PartCategoriesCommand => _partsCategoriesCommand ?? (_partsCategoriesCommand = new Command(async () =>
        {
            SelectedItem = null;

            await NavigateTo<PartsCategoryListViewModel>(SerialNumber, Model, ProductShortDescription, CurrentProduct.BrandCode, ModelDisplay?.Replace(" ", ""));

        }));

        /// <summary>
        /// Opens a fixed web page outside the app through Xamarin.Essentials Launcher.
        /// </summary>
        public ICommand SolutionsCommand => _solutionsCommand ?? (_solutionsCommand = new Command(async () =>
        {
            //use Essentials to open the solutions link in external web browser
            SelectedItem = null;
            await Launcher.OpenAsync(new Uri("https://support.example/app/answers/detail/a_id/6929/kw/chiller"));
        }));

        public ICommand _specialQuotesCommand;
        /// <summary>
        /// Only clears the selection; it opens no page.
        /// </summary>
        public ICommand SpecialQuotesCommand => _specialQuotesCommand ?? (_specialQuotesCommand = new Command(async () =>
        {
            SelectedItem = null;
            await Task.FromResult(true);
        }));

        /// <summary>
        /// Builds one StartupInputDataForVM from the product fields and hands it to
        /// checkLoginAndNavigate, which may route through login first.
        /// </summary>
        public async Task GoToStartupJobSiteAsync()
        {
            SelectedItem = null;
            try
            {
                IsExecuting = true;
                // CurrentProduct must be set here, because LongModelNumber is read from it
                // directly.
                await checkLoginAndNavigate<StartupJobSiteViewModel>(new StartupInputDataForVM()
                {
                    SerialNumber = SerialNumber, 
                    Model = Model, 
                    ProductShortDescription = ProductShortDescription,
                    FullModelNumber=CurrentProduct.LongModelNumber,
                    ModelDisplay=ModelDisplay
                });

            }

            catch (Exception ex)
            {

                Logger.Error(ex.Message, ex);
            }
            finally
            {
                IsExecuting = false;
                // Clearing the loader flag here lets the next navigation run after this one
                // succeeds or fails.
                isLoaderRuning = false;
            }
        }

        /// <summary>
        /// Waits for detail, warranty and document loading, then opens the control-file list for
        /// this serial number, behind a login check.
        /// </summary>
        public async Task GoToControlAsync()
        {

            await waitForDocumentsAndContinueWith(async () =>
            {
                try
                {
                    IsExecuting = true;
                    await checkLoginAndNavigate<CategoryDocumentListViewModel>(DocumentTypes.CONTROL_FILES, SerialNumber, ModelDisplay?.Replace(" ", ""));
                }
                finally
                {
                    IsExecuting = false;
                    isLoaderRuning = false;
                }
            });

        }

        /// <summary>
        /// Same flow as GoToControlAsync, but it lists startup files.
        /// </summary>
        public async Task GoToStartupFileAsync()
        {
            await waitForDocumentsAndContinueWith(async () =>
            {
                try
                {
                    IsExecuting = true;
                    await checkLoginAndNavigate<CategoryDocumentListViewModel>(DocumentTypes.STARTUP_FILES, SerialNumber, ModelDisplay.Replace(" ", ""));
                }
                finally
                {
                    IsExecuting = false;
                    isLoaderRuning = false;
                }
            });
        }
        /// <summary>
        /// Awaits the background warranty lookup and opens the warranty list, or shows an alert
        /// with the serial number when no warranty came back.
        /// </summary>
        public async Task GoToWarrantyPageAsync()
        {
            try
            {

                using (WaitMessageHandler wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                {
                    SelectedItem = null;
                    if (this._bgWarrantyActivity != null)
                    {
                        // The continuation receives the finished warranty task as a, so awaiting
                        // it below returns its result without waiting again.
                        await this._bgWarrantyActivity.ContinueWith(async (a) =>
                        {
                            try
                            {
                                IsExecuting = true;
                                // Overwrites the warranty stored by the background load with this
                                // task's result.
                                _warranty = await a;
                                if (_warranty != null)
                                {
                                    await NavigateTo<WarrantyListViewModel>(SerialNumber, Model, ProductShortDescription, ModelDisplay.Replace(" ", ""), _warranty, CurrentProduct.Customer?.CustomerID);
                                }
                                else
                                {
                                    // The alert text is formatted with the product's serial
                                    // number.
                                    await ShowAlert(string.Format(AppResources.WarrantInfo_FailMsg, CurrentProduct.SerialNumber), AppResources.Global_Ok, AppResources.Global_Alert);
                                }
                            }
                            finally
                            {
                                IsExecuting = false;
                                isLoaderRuning = false;
                            }

                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    }


                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                // If the user chooses retry, a new warranty lookup starts and the whole command
                // runs again, so each failure can offer another retry.
                if (await ShowConfirmation(AppResources.WarrantService_FailMsg, AppResources.Global_Retry, "Cancel", "Confirm"))
                {
                    // Replacing the stored task matters: the rerun command awaits
                    // _bgWarrantyActivity, so it waits on this new lookup and not on the failed
                    // one.
                    _bgWarrantyActivity = _warrantyStore.GetWarrantyForSerialNumberAsync(CurrentProduct.SerialNumber, CurrentProduct.Customer.CustomerID);
                    WarrantyCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Opens the connected-data graph page with the loaded product details, after the
        /// background detail lookup finishes.
        /// </summary>
        public async Task GoToIOTPageAsync()
        {
            try
            {
                IsExecuting = true;
                SelectedItem = null;
                if (_bgDetailsActivity != null)
                {
                    using (WaitMessageHandler wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                    {
                        await this._bgDetailsActivity.ContinueWith(async (a) =>
                        {
                            if (_productDetails != null)
                            {
                                await NavigateTo<ConnectedDataGraphViewModel>(SerialNumber, Model, ProductShortDescription, CurrentProduct.BrandCode, ModelDisplay.Replace(" ", ""), _productDetails);
                                
                            }

                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    }
                }
            }
            finally { 
                IsExecuting = false;
            }
        }

        /// <summary>
        /// Needs only the product, so it navigates at once with CurrentProduct as the single
        /// argument.
        /// </summary>
        private async Task GoToContactsAsync()
        {
            try
            {
                IsExecuting = true;
                SelectedItem = null;
                await NavigateTo<UnitContactsViewModel>(CurrentProduct);
            }
            finally { 
                IsExecuting = false; 
            }
        }
        /// <summary>
        /// Opens the literature page when the session holds documents. Otherwise it offers one
        /// reload and alerts if the list is still empty.
        /// </summary>
        public async Task GoToLiteratureAsync()
        {
            await waitForDocumentsAndContinueWith(async () =>
            {
                try
                {
                    IsExecuting = true;
                    // Currentsession.Documents holds both locally kept and fetched documents, so
                    // local files alone are enough to open the page.
                    if (Currentsession.Documents.Count > 0)
                    {
                        await NavigateTo<UnitLiteratureViewModel>(SerialNumber, Model, ProductShortDescription, ModelDisplay.Replace(" ", ""), _currentProduct.BrandCode, _productDetails.Brand, _productDetails.InternalReferenceId, _currentProduct.LongModelNumber);
                        return;
                    }
                    else
                    {
                        // Confirming triggers a fresh loadDocuments call. Cancelling leaves the
                        // screen as it is.
                        if (await ShowConfirmation(AppResources.Documents_FailMsg, "Ok", "Cancel", "Confirm"))
                        {
                            await loadDocuments();
                            if (Currentsession.Documents.Count > 0)
                            {
                                await NavigateTo<UnitLiteratureViewModel>(SerialNumber, Model, ProductShortDescription, ModelDisplay.Replace(" ", ""), _currentProduct.BrandCode, _productDetails.Brand, _productDetails.InternalReferenceId, _currentProduct.LongModelNumber);
                                return;
                            }
                            else
                            {
                                await ShowAlert(AppResources.Documents_FailVerfifySerialMsg, "Ok", "Confirm");
                            }
                        }
                    }
                }
                finally { 
                    IsExecuting = false;
                    isLoaderRuning = false;
                }
            });
        }
        #endregion
        /// <summary>
        /// Runs before the background init, which reads CurrentProduct and Model, so args[0] must
        /// be the Product.
        /// </summary>
        public override async Task OnInitialized(params object[] args)
        {
            await base.OnInitialized(args);
            // Assigning a non-null product raises a change for every property.
            CurrentProduct = (Product)args[0];

            // The pattern inserts a space after each run of five characters, and Trim removes the
            // trailing one. For "ABCDEFGHIJKL", the result is "ABCDE FGHIJ KL"; for "ABCDEFGHIJ",
            // it is "ABCDE FGHIJ".
            string longModel = System.Text.RegularExpressions.Regex.Replace(CurrentProduct.LongModelNumber, "(.....)", "$1 ").Trim();

            // Only premier units show the grouped long model number; other units show the short
            // Id.
            ModelDisplay = CurrentProduct.IsPremier ? longModel : CurrentProduct.Id;

            // A non-premier unit gets four tiles: details, literature, warranty and contacts. A
            // premier unit also gets startup sheets and controls after details, and
            // upload/download after warranty, for seven tiles.
            MenuList.Add(new GenericListItem() { Title = AppResources.Global_ProductDetails, OnClick = ProductDetailCommand, Description = AppResources.Global_ProductDetailsDesc, Icon= SVGResources.ProductDetail });
            if (CurrentProduct.IsPremier)
            {
                MenuList.Add(new GenericListItem() { Title = AppResources.ProductHome_StartupSheets, OnClick = StartupJobSiteCommand, Description = AppResources.ProductHome_StartupSheetsDesc, Icon = SVGResources.Startup });
                MenuList.Add(new GenericListItem() { Title = AppResources.LinksPage_Controls, OnClick = ControlsCommand, Description = AppResources.ProductHome_ControlsDesc, Icon = SVGResources.Controls });
            }
            MenuList.Add(new GenericListItem() { Title = AppResources.ProductHome_Literature, OnClick = LiteratureCommand, Description = AppResources.ProductHome_LiteratureDesc, Icon = SVGResources.Literature });

            MenuList.Add(new GenericListItem() { Title = AppResources.ProductHome_Warranty, OnClick = WarrantyCommand, Description = AppResources.ProductHome_WarrantyDesc, Icon = SVGResources.Warranty });
            if (CurrentProduct.IsPremier)
            {
                MenuList.Add(new GenericListItem() { Title = AppResources.ProductHome_UploadDownload, OnClick = StartupFilesCommand, Description = AppResources.ProductHome_UploadDownloadDesc, Icon = SVGResources.UploadDownload });
            }
            MenuList.Add(new GenericListItem() { Title = AppResources.HomePage_Contacts, OnClick = ContactsCommand, Description = AppResources.ProductHome_ContactDesc, Icon=SVGResources.Contact });

        }

        /// <summary>
        /// Loads the data the tile commands wait on. The details and warranty are needed before
        /// documents, because loadDocuments reads _productDetails.
        /// </summary>
        public override async Task OnInitializedInBackGround(params object[] args)
        {

            try
            {
                this.LogInfo(this, $"Unit home base initailized background called {CurrentProduct?.SerialNumber}");
                
                // The stored token is copied into the session before any service call is made.
                base.Currentsession.Token = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token);

                SerialNumber = CurrentProduct.SerialNumber;

                
                // Both lookups start before either is awaited, so they run at the same time. The
                // tasks are kept in fields so commands tapped meanwhile can wait on them.
                this._bgDetailsActivity = this._selNavDataStore.GetItemsForModelNumberAsync(CurrentProduct.BrandCode, Model, CurrentProduct.LongModelNumber);
                this._bgWarrantyActivity = this._warrantyStore.GetWarrantyForSerialNumberAsync(CurrentProduct.SerialNumber, CurrentProduct.Customer.CustomerID);

                // If either lookup throws, the await rethrows, the catch shows the message, and
                // loadDocuments is skipped.
                _productDetails = await this._bgDetailsActivity;
                _warranty = await this._bgWarrantyActivity;

                // Runs only after details are in, since the document request needs the brand and
                // internal reference ID.
                await loadDocuments();
            }
            catch (Exception ex)
            {
                // The user sees the raw exception message before it is logged.
                await ShowAlert(ex.Message, "Ok", "Confirm");
                Logger.Error(ex.Message, ex);
            }
            // Raised under the method's name after loading ends, whether or not it failed, so
            // listeners for that name can react.
            RaisePropertyChanged(nameof(OnInitializedInBackGround));
            
            await base.OnInitializedInBackGround(args);
        }
        public readonly IProductHomeService _dataStore;
        public readonly IProductAttributeService _selNavDataStore;
        public readonly IDocumentService _docStore;
        private Product _currentProduct;
        private ProductDetailData _currentProductDetail;
        /// <summary>
        /// These two backing fields are static and shared by every instance.
        /// </summary>
        private static string _sfdcInstanceUrl;
        private static List<DocumentDetail> _literatureList;
        private GenericListItem _selectedItem;
        private ICommand _virtualModelCommand = null;
        private ICommand _productFeatureCommand = null;
        private ICommand _partsCategoriesCommand = null;
        private ICommand _solutionsCommand = null;

        /// <summary>
        /// Pending or finished lookups shared between background init and the commands. A command
        /// that awaits a finished task gets its result at once.
        /// </summary>
        private Task<ProductDetailData> _bgDetailsActivity;
        private Task<Warranty> _bgWarrantyActivity;
        /// <summary>
        /// Stays null until loadDocuments first runs its fetch; until then,
        /// waitForDocumentsAndContinueWith skips its action.
        /// </summary>
        private Task<List<DocumentDetail>> _bgDocActivity;
       
        #region helper

        /// <summary>
        /// Routes through login when the session is not logged in. In both branches, it reloads
        /// documents before opening T with the given arguments.
        /// </summary>
        private async Task checkLoginAndNavigate<T>(params object[] args) where T : BaseViewModel
        {
            // Only one navigation passes while the flag is set; callers clear the flag in their
            // finally blocks.
            if (!isLoaderRuning)
            {
                isLoaderRuning = true;
                if (!Currentsession.IsLoggedIn)
                {
                    // Runs after the login page finishes. It checks login again, so a cancelled
                    // login opens nothing.
                    var action = new Action(async () =>
                    {
                        if (Currentsession.IsLoggedIn)
                        {
                            using (var wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                            {
                                await loadDocuments();
                                await NavigateTo<T>(args);
                            }
                        }

                    });


                    // The login page receives the continuation as its only navigation argument.
                    await NavigateTo<LoginViewModel>(action);
                }
                else
                {
                    using (var wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                    {
                        await loadDocuments();
                        await NavigateTo<T>(args);
                    }
                }
            }
        }

      

        /// <summary>
        /// Replaces the session's fetched documents for this unit. Nothing happens if a load is
        /// running or the product details are missing.
        /// </summary>
        private async Task loadDocuments()
        {
            this.LogInfo(this, "loadDocuements called ");
            // A second call during a fetch returns at once and does not wait for the first call's
            // documents.
            if (isDocumentLoading)
            { return; }
            if (_productDetails != null)
            {
                if (!string.IsNullOrWhiteSpace(_productDetails.InternalReferenceId))
                {
                    isDocumentLoading = true;
                    // The list is cleared before the fetch, so views reading it see it empty until
                    // initializeDocs refills it.
                    Currentsession.Documents.Clear();

                    // The document service is queried by serial, model, brand code, detail brand,
                    // internal reference ID and long model number.
                    this._bgDocActivity = this._docStore.GetDocuments(SerialNumber, Model, CurrentProduct.BrandCode, _productDetails.Brand, _productDetails.InternalReferenceId, CurrentProduct.LongModelNumber);
                    this.initializeDocs(await this._bgDocActivity);
                    
                    isDocumentLoading = false;
                }
                else
                {
                    await ShowAlert(AppResources.UnitLiterature_FaliureMsg, AppResources.Global_Cancel, AppResources.Global_Error);
                }
            }
        }

        /// <summary>
        /// Keeps locally stored documents and replaces all others with docs. A null docs leaves
        /// only the local entries. Either way, it publishes the resulting list.
        /// </summary>
        private void initializeDocs(List<DocumentDetail> docs)
        {
            // Removing only non-local entries keeps local documents across reloads.
            Currentsession.Documents.RemoveAll(x => !x.isLocal);
            if (docs != null)
            {
                Currentsession.Documents.AddRange(docs);                
            }
            // Subscribers get the session's list itself in the message.
            Hub.Default.Publish(new DocumentListChangedMessage(Currentsession.Documents));
        }
        /// <summary>
        /// Waits on the detail, warranty and document tasks, refreshes the session documents from
        /// the finished document task, and then runs the action on the UI context.
        /// </summary>
        private async Task waitForDocumentsAndContinueWith(Func<Task> action)
        {
            if (!isLoaderRuning)
            {
                using (WaitMessageHandler wait = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                {
                    // Awaiting these also rethrows any error they ended with, before the action
                    // runs.
                    await this._bgDetailsActivity;
                    await this._bgWarrantyActivity;
                    // If documents were never fetched, the action is skipped, so the tap does
                    // nothing.
                    if (this._bgDocActivity != null)
                    {
                        await this._bgDocActivity.ContinueWith(async (a) =>
                        {
                            var docs = await a;
                            initializeDocs(docs);
                            await action();
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    }
                }
               
            }
        }
        #endregion

        /// <summary>
        /// On each showing, it refreshes all bindings and reloads documents once when another
        /// screen has set the global reload flag.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            // An empty name makes every binding read its property again.
            RaisePropertyChanged(string.Empty);
            // The flag is global and cleared right after this reload, so other home screens shown
            // later do not reload for the same request.
            if (GlobalConstants.ShouldReloadDocuments)
            {
                await this.loadDocuments();
                GlobalConstants.ShouldReloadDocuments = false;
            }
        }

      
    }

    /// <summary>
    /// Popup form of the unit home screen: the same menu and commands, plus a close command.
    /// </summary>
    public class UnitHomePopupViewModel : UnitHomeBaseViewModel, ISelfRegistration
    {
        public UnitHomePopupViewModel(IProductHomeService dataStore, IProductAttributeService selNavDataStore, IDocumentService ocDataStore, IWarrantyService warrantyStore, IBaseViewModelArgs args) :
            base(dataStore, selNavDataStore, ocDataStore, warrantyStore, args)
        {

        }

        /// <summary>
        /// Created lazily and cached; it only closes the popup.
        /// </summary>
        public ICommand ClosePopupCommand => _closePopupCommand ?? (_closePopupCommand = new Command(async () =>
        {
            await ClosePopup();
        }));

        private ICommand _closePopupCommand = null;
    }
}
