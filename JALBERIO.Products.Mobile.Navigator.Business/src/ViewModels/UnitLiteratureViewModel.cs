/*
 * Presents the literature menu for one unit and opens CategoryDocumentListViewModel for the chosen
 * DocumentTypes. The unit's identifiers arrive as positional OnInitialized arguments and feed both
 * navigation and the document query. Navigation is gated on login: a signed-out user is sent to
 * LoginViewModel with a callback that clears the session document cache once signed in, reloads it
 * through loadDocuments and then navigates. The session's Documents list is the shared cache; Hub
 * login messages clear it, and loadDocuments fills it and publishes DocumentListChangedMessage.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using PubSub;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class UnitLiteratureViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IProductAttributeService dataService;
        private string brand;
        private string brandCode;
        private string internalReferenceId;
        private IDocumentService docStore;
        /// <summary>
        /// Backing fields for the navigation commands below; each command is created the first time
        /// its property is read.
        /// </summary>
        public ICommand _installOperationsCommand;
        public ICommand _engineeringGuideCommand;
        public ICommand _controlsCommand;
        public ICommand _weightsAndRiggingCommand;
        public ICommand _wiringDiagramsCommand;
        /// <summary>
        /// Two fixed menu entries built in the constructor; the MenuItemEnum of the selected entry
        /// picks the target in ProductLiteratureItemSelected.
        /// </summary>
        public ObservableCollection<GenericListItem> ProductLiteratureList { get; set; }


        public string Model { get; private set; }

        public string ModelDisplay { get; private set; }

        public string SerialNumber { get; private set; }

        public string ProductShortDescription { get; private set; }
        public string LongModelNumber { get; private set; }

        public IAsyncCommand<MenuListItemEnum> ProductLiteratureItemSelected { get; }

        public UnitLiteratureViewModel(IProductAttributeService dataService, IDocumentService docStore, IBaseViewModelArgs args) : base(args)
        {
            this.dataService = dataService;
            this.docStore = docStore;

            // Catalog opens the engineering guide list, and every other value, IOM included, opens
            // installation and operations. IsExecuting stays raised for the whole call and is
            // reset in finally, and CanExecute gates the command.
            ProductLiteratureItemSelected = new Core.AsyncCommand<MenuListItemEnum>(async (MenuListItemEnum menuListEnum) =>
            {
                try
                {
                    IsExecuting = true;
                    if (menuListEnum.Equals(MenuListItemEnum.Catalog))
                        await navigateToDocumentListVM(DocumentTypes.ENGINEERING_GUIDE);
                    else
                        await navigateToDocumentListVM(DocumentTypes.INSTALL_OPERATIONS);
                    return;
                }
                finally
                {
                    IsExecuting = false;
                }
            }, (MenuListItemEnum a) => CanExecute());
            ProductLiteratureList = new ObservableCollection<GenericListItem>
            {
                new GenericListItem()
                {
                  DisplayText = AppResources.UnitLiteraturePage_Catalog,
                  Description = AppResources.UnitLiteraturePage_CatalogDesc,
                  Icon = SVGResources.Literature,
                  MenuItemEnum = MenuListItemEnum.Catalog
                },
                new GenericListItem()
                {
                    DisplayText = AppResources.UnitLiteraturePage_InstallationOperation,
                    Description = AppResources.UnitLiteraturePage_InstallationOperationDesc,
                    Icon = SVGResources.Parts,
                    MenuItemEnum = MenuListItemEnum.IOM
                }
            };
        }
        public override Task OnClosing()
        {
            // The MessagingCenter login subscription is removed here; the base removes the Hub
            // subscription made in OnInitialized.
            MessagingCenter.Unsubscribe<BaseViewModel, LoginMessage>(this, "LOGIN MESSAGE");
            return base.OnClosing();
        }


        /// <summary>
        /// Positional layout: 0 serial number, 1 model, 2 short description, 3 display model, 4
        /// brand code, 5 brand, 6 internal reference id, 7 long model number. A non-null array
        /// needs all eight entries, or indexing throws. With null args every field stays null, and
        /// loadDocuments later shows the missing-id alert.
        /// </summary>
        public override async Task OnInitialized(params object[] args)
        {
            if (args != null)
            {
                SerialNumber = (string)args[0];
                Model = (string)args[1];
                ProductShortDescription = (string)args[2];
                ModelDisplay = (string)args[3];
                LongModelNumber = (string)args[7];
                brandCode = (string)args[4];
                brand = (string)args[5];
                internalReferenceId = (string)args[6];
            }
            await base.OnInitialized(args);
            // Every LoginMessage empties the session cache, but documents are reloaded only when
            // the message reports a login state change; a message without that flag leaves the
            // cache empty.
            Hub.Default.Subscribe<LoginMessage>(this, async (msg) =>
            {
                Currentsession.Documents.Clear();
                if (msg.LoggedInStateChange)
                {
                    await loadDocuments();
                }
            });
        }

        public override async Task OnInitializedInBackGround(params object[] args)
        {
            await base.OnInitializedInBackGround(args);
            // Runs after the base background initialization. OnLoadView shows a wait message and
            // logs any error rather than rethrowing it.
            await OnLoadView();
        }

        public ICommand InstallOperationsCommand => _installOperationsCommand ?? (_installOperationsCommand = new Command(async () =>
        {
            await navigateToDocumentListVM(DocumentTypes.INSTALL_OPERATIONS);
        }));

        private async Task navigateToDocumentListVM(DocumentTypes documentTypes)
        {
            if (!Currentsession.IsLoggedIn)
            {
                {
                    // This callback is handed to the login screen. It checks IsLoggedIn again and
                    // does nothing if the user is still signed out. Otherwise it clears the cache
                    // so that loadDocuments fetches again instead of reusing old entries, and then
                    // navigates.
                    Action op = async () =>
                    {
                        if (Currentsession.IsLoggedIn)
                        {
                            using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                            {
                                Currentsession.Documents.Clear();
                                await loadDocuments();
                                await NavigateTo<CategoryDocumentListViewModel>(documentTypes, SerialNumber, Model, null);
                            }
                        }
                    };
                    await NavigateTo<LoginViewModel>(op);
                }
            }
            else
            {
                // A signed-in user navigates straight away and relies on whatever documents are
                // already cached. The arguments are the document type, the serial number, the
                // model and a null fourth value.
                await NavigateTo<CategoryDocumentListViewModel>(documentTypes, SerialNumber, Model, null);
            }
        }

        public ICommand EngineeringGuideCommand => _engineeringGuideCommand ?? (_engineeringGuideCommand = new Command(async () =>
        {
            await navigateToDocumentListVM(DocumentTypes.ENGINEERING_GUIDE);
        }));

        public ICommand ControlsCommand => _controlsCommand ?? (_controlsCommand = new Command(async () =>
        {
            await navigateToDocumentListVM(DocumentTypes.CONTROL_FILES);
        }));

        public ICommand WeightsAndRiggingCommand => _weightsAndRiggingCommand ?? (_weightsAndRiggingCommand = new Command(async () =>
        {
            // Unlike the other commands, this one skips the login gate and navigates directly.
            await NavigateTo<CategoryDocumentListViewModel>(DocumentTypes.WEIGHTS_RIGGING, SerialNumber, Model, null);
        }));

        public ICommand WiringDiagramsCommand => _wiringDiagramsCommand ?? (_wiringDiagramsCommand = new Command(async () =>
        {
            await navigateToDocumentListVM(DocumentTypes.WIRING_DIAGRAMS);
        }));

        private async Task OnLoadView()
        {
            // Any exception inside is logged, not rethrown, and the wait message is disposed
            // either way.
            using (new WaitMessageHandler(this, "Please wait"))
            {
                try
                {
                    await Task.FromResult(true);
                }
                catch (Exception e)
                {
                    this.LogError(this, e);
                }
            }
        }

        /// <summary>
        /// Documents are fetched only when the session cache is empty, so a second call reuses what
        /// is loaded. Without an internal reference id the alert is shown instead.
        /// </summary>
        private async Task loadDocuments()
        {
            //Get the Documents from server for the SerialNumber.
            if (String.IsNullOrWhiteSpace(internalReferenceId))
            {
                await ShowAlert("Missing SN Product CatalogId, cannot get Unit Literature", "Ok", "Confirm");
            }
            else if (Currentsession.Documents.Count <= 0)
            {
                // The server query uses the identifiers received in OnInitialized.
                var docum = await docStore.GetDocuments(SerialNumber, Model, brandCode, brand, internalReferenceId, LongModelNumber);
                Currentsession.Documents.Clear();
                Currentsession.Documents.AddRange(docum);
                // Tells Hub subscribers that the session document list has changed.
                Hub.Default.Publish(new DocumentListChangedMessage(Currentsession.Documents));

            }
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            // Each time the screen is shown, records a page-load analytics event tagged with the
            // runtime platform.
            Analytics.TrackEvent(JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.ProductLiteraturePageLoaded, new System.Collections.Generic.Dictionary<string, string>()
            {
                {JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.Platform,Xamarin.Forms.Device.RuntimePlatform }
            });
        }
    }
}
