/*
 * Backs the job-site page of a startup form. It binds the job-detail fields of a form instance to
 * the UI, offers country, state or territory and project-type pickers, validates the entries, and
 * then either moves on to the category list or opens a PDF of the form. OnInitialized takes the
 * input data from its first argument, and RefreshData decides which form instance to show: the
 * server copy, the locally stored copy, or a new one built from a template. Each job-detail
 * property reads and writes straight through InputData.StartupInstance.JobDetails, so the form
 * model holds the values and the view model only raises change notifications. Two selection routes
 * exist. Popup commands work on the string collections, and the Selected... properties work on the
 * SelectionControlBaseModel lists. Both routes write the same JobDetails fields.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using IConfiguration = JALBERIO.Products.Mobile.Navigator.Core.Contracts.IConfiguration;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Controls;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using Xamarin.Forms;


namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    public class StartupJobSiteViewModel : StartupBaseViewModel, ISelfRegistration
    {
        /// <summary>
        /// Form service used by RefreshData to fetch the server copy of a form and, when no copy
        /// exists anywhere, the template for the model number.
        /// </summary>
        private IStartupFormService _formService;
        /// <summary>
        /// Local store that RefreshData reads the saved form from, and that it writes a new
        /// template and form instance to on first use.
        /// </summary>
        private IStartupFormData _dataStore;
        private IDocumentLoader _docLoader;

        /// <summary>
        /// Source list for the country popup. Its SelectedItem carries the current country into the
        /// popup, and the close callback reads the choice back from it.
        /// </summary>
        private readonly ObservableSelectedItemCollection<string, string> CountryList = new ObservableSelectedItemCollection<string, string>
        {
            "Canada",
            "Mexico",
            "United States"
        };

        /// <summary>
        /// The 51 United States entries. ShowStatePickerCommand falls back to this list for any
        /// country other than Canada or Mexico, but GetStateList uses it only for the exact text
        /// "United States".
        /// </summary>
        private readonly ObservableSelectedItemCollection<string, string> StateList = new ObservableSelectedItemCollection<string, string>
        {
            "Alabama",
            "Alaska",
            "Arizona",
            "Arkansas",
            "California",
            "Colorado",
            "Connecticut",
            "Delaware",
            "District Of Columbia",
            "Florida",
            "Georgia",
            "Hawaii",
            "Idaho",
            "Illinois",
            "Indiana",
            "Iowa",
            "Kansas",
            "Kentucky",
            "Louisiana",
            "Maine",
            "Maryland",
            "Massachusetts",
            "Michigan",
            "Minnesota",
            "Mississippi",
            "Missouri",
            "Montana",
            "Nebraska",
            "Nevada",
            "New Hampshire",
            "New Jersey",
            "New Mexico",
            "New York",
            "North Carolina",
            "North Dakota",
            "Ohio",
            "Oklahoma",
            "Oregon",
            "Pennsylvania",
            "Rhode Island",
            "South Carolina",
            "South Dakota",
            "Tennessee",
            "Texas",
            "Utah",
            "Vermont",
            "Virginia",
            "Washington",
            "West Virginia",
            "Wisconsin",
            "Wyoming"
        };

        /// <summary>
        /// The 12 Canadian entries, used by both state routes when the country is exactly "Canada".
        /// </summary>
        private readonly ObservableSelectedItemCollection<string, string> CanadaStateList = new ObservableSelectedItemCollection<string, string>
        {
            "Alberta",
            "British Columbia",
            "Manitoba",
            "New Brunswick",
            "Newfoundland and Labrador",
            "Nova Scotia",
            "Nunavut",
            "Ontario",
            "Prince Edward Island",
            "Quebec",
            "Saskatchewan",
            "Yukon"
        };

        /// <summary>
        /// The 32 Mexican entries, used by both state routes when the country is exactly "Mexico".
        /// </summary>
        private readonly ObservableSelectedItemCollection<string, string> MexicoStateList = new ObservableSelectedItemCollection<string, string>
        {
            "Aguascalientes",
            "Baja California",
            "Baja California Sur",
            "Campeche",
            "Chiapas",
            "Chihuahua",
            "Ciudad de México",
            "Coahuila de Zaragoza",
            "Colima",
            "Durango",
            "Estado de México",
            "Guanajuato",
            "Guerrero",
            "Hidalgo",
            "Jalisco",
            "Michoacán",
            "Morelos",
            "Nayarit",
            "Nuevo León",
            "Oaxaca",
            "Puebla",
            "Querétaro",
            "Quintana Roo",
            "San Luis Potosí",
            "Sinaloa",
            "Sonora",
            "Tabasco",
            "Tamaulipas",
            "Tlaxcala",
            "Veracruz",
            "Yucatán",
            "Zacatecas"
        };

        /// <summary>
        /// Popup source for the project-type picker. It holds the same six names, in the same
        /// order, as projectTypeModelList, so a choice made through either route matches in the
        /// other.
        /// </summary>
        private readonly ObservableSelectedItemCollection<string, string> ProjectTypeList = new ObservableSelectedItemCollection<string, string>
        {
            "Hospital",
            "Office Building",
            "Retail Store",
            "School",
            "Warehouse",
            "Other"
        };

        /// <summary>
        /// Supplies the base URL that StartupPDFDownloadCommand resolves the form's PDF path
        /// against.
        /// </summary>
        private IConfiguration _configuration;

        /// <summary>
        /// Only stores the dependencies. InputData stays null until OnInitialized runs, so until
        /// then every getter returns null, false or 0 and every setter just raises its
        /// notification.
        /// </summary>
        public StartupJobSiteViewModel(IStartupFormService formService, IStartupFormData dataStore, IDocumentLoader docLoad, IConfiguration configuration, IBaseViewModelArgs args): base(dataStore, formService, args)
        {
            _formService = formService;
            _dataStore = dataStore;
            _docLoader = docLoad;
            _configuration = configuration;
        }

        /// <summary>
        /// Navigation payload, carrying the serial number, the full model number and the
        /// StartupInstance chosen by RefreshData. The same object is saved and handed on to the
        /// category list.
        /// </summary>
        public StartupInputDataForVM InputData { get; set; }

        /// <summary>
        /// All job-detail setters follow this pattern: the value is dropped silently when no
        /// JobDetails exists yet, but the change notification is still raised, so the UI re-reads
        /// and shows null.
        /// </summary>
        public string SiteContactName
        {
            get => InputData?.StartupInstance?.JobDetails?.SiteContactName;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.SiteContactName = value;
                RaisePropertyChanged("SiteContactName");
            }
        }

        public string JobName
        {
            get => InputData?.StartupInstance?.JobDetails?.JobName;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.JobName = value;
                RaisePropertyChanged("JobName");
            }
        }

        public string CertificateNumber
        {
            get => InputData?.StartupInstance?.JobDetails?.CertificateNumber;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.CertificateNumber = value;
                RaisePropertyChanged("CertificateNumber");
            }
        }

        public string TechnicianName
        {
            get => InputData?.StartupInstance?.JobDetails?.TechnicianName;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.TechnicianName = value;
                RaisePropertyChanged("TechnicianName");
            }
        }

        public string Address
        {
            get => InputData?.StartupInstance?.JobDetails?.Address;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.Address = value;
                RaisePropertyChanged("Address");
            }
        }

        public string LocationOrStoreNumber
        {
            get => InputData?.StartupInstance?.JobDetails?.LocationOrStoreNumber;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.LocationOrStoreNumber = value;
                RaisePropertyChanged("LocationOrStoreNumber");
            }
        }

        public string City
        {
            get => InputData?.StartupInstance?.JobDetails?.City;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.City = value;
                RaisePropertyChanged("City");
                RaisePropertyChanged("City");
            }
        }

        /// <summary>
        /// Setting Country does not rebuild StateModelList or clear the state. SelectedCountry and
        /// the country popup callback do that themselves after assigning it.
        /// </summary>
        public string Country
        {
            get => InputData?.StartupInstance?.JobDetails?.Country;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.Country = value;
                RaisePropertyChanged("Country");
            }
        }

        /// <summary>
        /// The same three names as CountryList, wrapped for the selection control that
        /// SelectedCountry matches against.
        /// </summary>
        private ObservableCollection<SelectionControlBaseModel> countryModelList = new ObservableCollection<SelectionControlBaseModel>
        {
            new SelectionControlBaseModel{DisplayText = "Canada"	},
            new SelectionControlBaseModel{DisplayText = "Mexico"},
            new SelectionControlBaseModel{DisplayText = "United States"}
        };
        public ObservableCollection<SelectionControlBaseModel> CountryModelList
        {
            get => countryModelList;
            set => countryModelList = value;
        }

        /// <summary>
        /// The getter ignores the selectedCountry field and finds the entry whose DisplayText
        /// equals the stored Country, so the selection always reflects the model. For example, a
        /// stored "Canada" yields the first list entry.
        /// </summary>
        public SelectionControlBaseModel SelectedCountry
        {
            get => CountryModelList?.FirstOrDefault(item => item.DisplayText.Equals(InputData?.StartupInstance?.JobDetails?.Country));
            set
            {
                selectedCountry = value;
                this.Country = value.DisplayText;
                RaisePropertyChanged(Country);
                // A stored state is cleared only if one is set and the state list has entries.
                // Right after OnInitialized the list is empty, so the first country selection
                // keeps a state loaded with the form. For example, switching from "United States"
                // with "Texas" to "Mexico" clears Texas and then loads the 32 Mexican entries.
                if (!string.IsNullOrWhiteSpace(StateOrTerritory) && StateModelList.Any())
                {
                    SelectedStateOrTerritory = null;
                    RaisePropertyChanged("SelectedStateOrTerritory");
                }
                StateModelList = GetStateList(this.Country);
                RaisePropertyChanged("IsCountryAvailable");
                RaisePropertyChanged("StateOrTerritory");
            }
        }

        /// <summary>
        /// Maps a country to freshly built selection models by exact, case-sensitive text. Any
        /// other text, including null or blank, gives an empty list. For example, "Canada" yields
        /// 12 models and "canada" yields none.
        /// </summary>
        private ObservableCollection<SelectionControlBaseModel> GetStateList(string country)
        {
            switch (country)
            {
                case "United States":
                    return GetStateModelList(StateList);
                case "Mexico":
                    return GetStateModelList(MexicoStateList);
                case "Canada":
                    return GetStateModelList(CanadaStateList);
                default:
                    return new ObservableCollection<SelectionControlBaseModel>();
            }
        }

        /// <summary>
        /// Wraps each name in a new SelectionControlBaseModel, so every call returns new objects.
        /// Selection lookups therefore compare DisplayText and never object identity.
        /// </summary>
        private ObservableCollection<SelectionControlBaseModel> GetStateModelList(ObservableSelectedItemCollection<string,string> collection)
        {
            return new ObservableCollection<SelectionControlBaseModel>(collection.ToList().Select(state => new SelectionControlBaseModel
            {
                DisplayText = state
            }).ToList());
        }

        private SelectionControlBaseModel selectedCountry;
        private ICommand _showCountryPickerCommand;

        /// <summary>
        /// The getter is derived from the stored ProjectType by DisplayText. The setter goes
        /// through ProjectType, which raises that property's notifications rather than this one's.
        /// </summary>
        public SelectionControlBaseModel SelectedProjectType
        {
            get => ProjectTypeModelList?.FirstOrDefault(item => item.DisplayText.Equals(InputData?.StartupInstance?.JobDetails?.ProjectType));
            set
            {
                selectedprojectType = value;
                this.ProjectType = value.DisplayText;
            }
        }

        private SelectionControlBaseModel selectedprojectType;

        /// <summary>
        /// Created once on first access and cached. It seeds the popup's SelectedItem with the
        /// stored country and passes the title, the list, a flag and the current item's index as
        /// the popup arguments.
        /// </summary>
        public ICommand ShowCountryPickerCommand => _showCountryPickerCommand ?? (_showCountryPickerCommand = new Command(async () =>
                                                     {
                                                         this.CountryList.SelectedItem = this.Country;
                                                         var popUp = await ShowPopup<SinglePickListViewModel>(new object[] { AppResources.SelectCountry, this.CountryList, true, this.CountryList.IndexOf(this.CountryList.SelectedItem) });
                                                         var popupViewModel = popUp as SinglePickListViewModel;
                                                         // Runs after the popup closes. It clears the state
                                                         // only when the chosen country differs from the
                                                         // stored one, stores the choice, and rebuilds the
                                                         // state list. It then detaches itself, so it runs at
                                                         // most once for this popup.
                                                         popupViewModel.OnPopupClose = () =>
                                                         {
                                                             if (this.Country != this.CountryList.SelectedItem)
                                                                 this.StateOrTerritory = null;
                                                             this.Country = this.CountryList.SelectedItem;
                                                             StateModelList = GetStateList(this.Country);
                                                             popupViewModel.OnPopupClose = null;
                                                             RaisePropertyChanged("IsCountryAvailable");
                                                             RaisePropertyChanged("StateOrTerritory");
                                                         };
                                                     }));

        /// <summary>
        /// True once a non-blank country is stored. Both country routes raise it after a change, so
        /// bindings that depend on it re-read it.
        /// </summary>
        public bool IsCountryAvailable => !string.IsNullOrWhiteSpace(this.Country);

        public string StateOrTerritory
        {
            get => InputData?.StartupInstance?.JobDetails?.StateOrTerritory;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.StateOrTerritory = value;
                RaisePropertyChanged("StateOrTerritory");
            }
        }

        /// <summary>
        /// Replaced as a whole rather than edited, so the setter raises a notification each time it
        /// is assigned.
        /// </summary>
        private ObservableCollection<SelectionControlBaseModel> stateModelList;
        public ObservableCollection<SelectionControlBaseModel> StateModelList
        {
            get => stateModelList;
            set
            {
                stateModelList = value;
                RaisePropertyChanged("StateModelList");
            }
        }
        private ICommand _showStatePickerCommand;


        /// <summary>
        /// Picks the source list directly, without GetStateList. Any country other than Canada or
        /// Mexico, including none, gets the United States list. The stored state seeds the popup's
        /// selection, and the close callback writes the choice back and then detaches itself.
        /// </summary>
        public ICommand ShowStatePickerCommand => _showStatePickerCommand ?? (_showStatePickerCommand = new Command(async () =>
                                                   {
                                                       var stateList = this.Country == "Canada" ? this.CanadaStateList : this.Country == "Mexico" ? this.MexicoStateList : this.StateList;
                                                       stateList.SelectedItem = this.StateOrTerritory;
                                                       var popUp = await this.ShowPopup<SinglePickListViewModel>(new object[] { AppResources.SelectState, stateList, true, stateList.IndexOf(stateList.SelectedItem) });
                                                       var popupViewModel = popUp as SinglePickListViewModel;
                                                       popupViewModel.OnPopupClose = () =>
                                                       {
                                                           this.StateOrTerritory = stateList.SelectedItem;
                                                           popupViewModel.OnPopupClose = null;
                                                       };
                                                   }));

        /// <summary>
        /// Setting null clears StateOrTerritory through the null-conditional, which is how
        /// SelectedCountry resets the state. The getter returns null when the stored state is not
        /// in the current StateModelList.
        /// </summary>
        public SelectionControlBaseModel SelectedStateOrTerritory
        {
            get => StateModelList?.FirstOrDefault(item => item.DisplayText.Equals(InputData?.StartupInstance?.JobDetails?.StateOrTerritory));
            set
            {
                selectedStateOrTerritory = value;
                StateOrTerritory = value?.DisplayText;
                RaisePropertyChanged("SelectedStateOrTerritory");
            }
        }
        private SelectionControlBaseModel selectedStateOrTerritory;

        public string PostalCode
        {
            get => InputData?.StartupInstance?.JobDetails?.PostalCode;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.PostalCode = value;
                RaisePropertyChanged("PostalCode");
                RaisePropertyChanged("PostalCode");
            }
        }


        /// <summary>
        /// The selection-control version of the project types, matched by SelectedProjectType
        /// through DisplayText.
        /// </summary>
        private ObservableCollection<SelectionControlBaseModel> projectTypeModelList = new ObservableCollection<SelectionControlBaseModel>
        {
            new SelectionControlBaseModel{DisplayText = "Hospital"	},
            new SelectionControlBaseModel{DisplayText = "Office Building"},
            new SelectionControlBaseModel{DisplayText = "Retail Store"	},
            new SelectionControlBaseModel{DisplayText = "School"},
            new SelectionControlBaseModel{DisplayText = "Warehouse"},
            new SelectionControlBaseModel{DisplayText = "Other"}
        };
        public ObservableCollection<SelectionControlBaseModel> ProjectTypeModelList
        {
            get => projectTypeModelList;
            set => projectTypeModelList = value;
        }

        private ICommand _showProjectTypePickerCommand;


        /// <summary>
        /// Same flow as the country popup, minus any follow-up: the close callback stores the
        /// chosen project type and detaches itself.
        /// </summary>
        public ICommand ShowProjectTypePickerCommand => _showProjectTypePickerCommand ?? (_showProjectTypePickerCommand = new Command(async () =>
                                                         {
                                                             this.ProjectTypeList.SelectedItem = this.ProjectType;
                                                             var popUp = await this.ShowPopup<SinglePickListViewModel>(new object[] { AppResources.SelectProjectType, this.ProjectTypeList, true, this.ProjectTypeList.IndexOf(this.ProjectTypeList.SelectedItem) });
                                                             var popupViewModel = popUp as SinglePickListViewModel;
                                                             popupViewModel.OnPopupClose = () =>
                                                             {
                                                                 this.ProjectType = this.ProjectTypeList.SelectedItem;
                                                                 popupViewModel.OnPopupClose = null;
                                                             };
                                                         }));

        public string ProjectType
        {
            get => InputData?.StartupInstance?.JobDetails?.ProjectType;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.ProjectType = value;
                RaisePropertyChanged("ProjectType");
                RaisePropertyChanged("ProjectType");
            }
        }

        /// <summary>
        /// Stored in thousands and reads as 0 without JobDetails. The setter also raises Elevation,
        /// because that value is derived from this one.
        /// </summary>
        public int ElevationInThousands
        {
            get => InputData?.StartupInstance?.JobDetails != null ? InputData.StartupInstance.JobDetails.ElevationInThousands : 0;
            set
            {
                if (InputData?.StartupInstance?.JobDetails != null)
                    InputData.StartupInstance.JobDetails.ElevationInThousands = value;
                RaisePropertyChanged("ElevationInThousands");
                RaisePropertyChanged("Elevation");
            }
        }

        /// <summary>
        /// Scales the stored value back up, so an ElevationInThousands of 5 reads as 5000. It is
        /// read-only and refreshed only through ElevationInThousands' notifications.
        /// </summary>
        public int Elevation => InputData?.StartupInstance?.JobDetails != null ? InputData.StartupInstance.JobDetails.ElevationInThousands * 1000 : 0;

        private ICommand _startupCategoriesCommand;
        /// <summary>
        /// Shows a wait message for the whole run. Only when validation passes does it save the
        /// input data and then navigate with that same object; on failure the user stays on this
        /// page with the alert from OnValidation.
        /// </summary>
        public ICommand StartupCategoriesCommand => _startupCategoriesCommand ?? (_startupCategoriesCommand = new Command(async () =>
                                                     {
                                                         using (new WaitMessageHandler(this, AppResources.Global_PleaseWait, null, null))
                                                         {
                                                             if (await OnValidation())
                                                             {
                                                                 await SaveStartupData(InputData);
                                                                 await NavigateTo<StartupCategoryListViewModel>(InputData);
                                                             }
                                                         }
                                                     }));

        private ICommand _startupPDFDownloadCommand;
        /// <summary>
        /// Builds the PDF address by resolving a relative path of serial number and certificate
        /// number against the configured base URL. Standard Uri resolution keeps the base's last
        /// path segment only if it ends with a slash. Any exception here is logged and turned into
        /// a generic alert, so it never leaves the command.
        /// </summary>
        public ICommand StartupPDFDownloadCommand => _startupPDFDownloadCommand ?? (_startupPDFDownloadCommand = new Command(async () =>
                                                      {
                                                          using (new WaitMessageHandler(this, AppResources.Global_PleaseWait, null, null))
                                                          {
                                                              try
                                                              {
                                                                  var uri = new Uri(new Uri(_configuration.AzureFxURL), $"api/startupform/{InputData.SerialNumber}/{InputData.StartupInstance.JobDetails.CertificateNumber}");

                                                                  await ExecuteDocumentViewer(uri, $"{InputData.SerialNumber}.pdf", false, true);
                                                              }
                                                              catch (Exception ex)
                                                              {
                                                                  this.LogError(this, ex);
                                                                  await ShowAlert("Failed to preview Startup Form, please contact support", "Ok", "Confirm");
                                                              }

                                                          }
                                                      }));

        /// <summary>
        /// Always reads the model and falls back to false when JobDetails is missing. The private
        /// setter does nothing, so nothing assigned through it is kept.
        /// </summary>
        public bool IsSubmitted
        {
            get => InputData?.StartupInstance?.JobDetails?.IsSubmitted ?? false;
            private set { }
        }

        public bool IsNotSubmitted
        {
            get => !IsSubmitted;
            private set { }
        }

        /// <summary>
        /// Raises no notification of its own. It updates when RefreshData calls
        /// RaiseAllPropertiesChanged after loading a form.
        /// </summary>
        public string SaveButtonText
        {
            get
            {
                return IsSubmitted ? "New Startup" : "Save";
            }
        }

        private ICommand _certNumberInfoCommand;
        /// <summary>
        /// The alert is not awaited, so the command returns while the message is still on screen.
        /// </summary>
        public ICommand CertNumberInfoCommand => _certNumberInfoCommand ?? (_certNumberInfoCommand = new Command(() =>
                                               {
                                                   this.ShowAlert("Enter Certificate number provided after completion of Premier in-class training or e-learning course, if both completed enter certificate number for Premier in-class training only. E-learning certification number can be downloaded from the Achievements section of the Ducted Systems Academy.", "Ok", "Info");
                                               }));

        /// <summary>
        /// The order matters. StateModelList gets an empty list first, so the state lookups and the
        /// clearing check in SelectedCountry never see null. The first argument must be the
        /// StartupInputDataForVM payload, or the cast throws. RefreshData runs before base
        /// initialization, and because it rethrows, a failed load stops initialization at that
        /// point.
        /// </summary>
        public override async Task OnInitialized(params object[] args)
        {
            StateModelList = new ObservableCollection<SelectionControlBaseModel>();
            InputData = (StartupInputDataForVM)args[0];

            await RefreshData();

            await base.OnInitialized(args);
        }

        /// <summary>
        /// Runs the base checks first and stops with a single generic alert if they fail. The field
        /// checks short-circuit through ||, so only the first missing field is reported. For
        /// example, with ProjectType filled and SiteContactName empty, one alert about the site
        /// contact appears and the result is false.
        /// </summary>
        public override async Task<bool> OnValidation()
        {
            using (new WaitMessageHandler(this, "Validating", null, null))
            {
                if (await base.OnValidation() == false)
                {
                    await ShowAlert("Validation failed", "Ok", "Confirm");
                    return false;
                }

                if (await isNull(ProjectType, "Please select a valid Project Type")
                    || await isNull(SiteContactName, "Please enter a valid Site Contact")
                    || await isNull(JobName, "Please enter Job Name")
                    || await isNull(TechnicianName, "Please enter Technician Name")
                    || await isNull(CertificateNumber, "Please enter Certificate Number")
                    || await isNull(Country, "Please select a valid Country")
                    || await isNull(Address, "Please enter an Address")
                    || await isNull(City, "Please enter a City")
                    || await isNull(StateOrTerritory, AppResources.PleaseSelectState)
                    || await isNull(PostalCode, "Please enter a Postal Code"))
                {
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// Returns true when the value is missing, after showing the alert. Only null or "" count
        /// as missing, so whitespace-only input passes.
        /// </summary>
        private async Task<bool> isNull(string value, string message)
        {
            if (string.IsNullOrEmpty(value))
            {
                await ShowAlert(message, "Ok", "Confirm");
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Chooses the form instance from the server and local copies. With neither, it fetches a
        /// template for the full model number, caches it, and builds and stores a new instance.
        /// With both, the later UpdateDate wins, and a tie goes to the local copy. With only the
        /// server copy, that copy is used. With only the local copy, it is used while offline;
        /// online, a new instance is built from its template. Errors are logged, shown, and
        /// rethrown to OnInitialized.
        /// </summary>
        private async Task RefreshData()
        {
            try
            {
                var serverForm = await _formService.GetExistingForm(InputData.SerialNumber);
                var localForm = await _dataStore.GetModelAsync(InputData.SerialNumber);

                // Comparing instances to see which is latest
                if (serverForm == null && localForm == null)
                {
                    // First time opening, no data
                    var templateData = await _formService.GetItemsAsync(InputData.FullModelNumber);
                    // Both the template and the new instance are written locally, so on the next
                    // open this form takes the local-copy path instead of fetching the template
                    // again.
                    await _dataStore.UpdateTemplateAsync(InputData.FullModelNumber, templateData);
                    InputData.StartupInstance = new StartupFormModel(InputData, templateData);

                    InputData.StartupInstance.InitializeQuestions(InputData);

                    await _dataStore.UpdateModelAsync(InputData.SerialNumber, InputData.StartupInstance);
                }
                else
                {
                    if (serverForm != null && localForm != null)
                    {
                        // For example, a server copy updated after the local one replaces it,
                        // while equal dates keep the local instance.
                        if (serverForm.UpdateDate > localForm.UpdateDate)
                        {
                            InputData.StartupInstance = serverForm;
                        }
                        else
                        {
                            InputData.StartupInstance = localForm;
                        }
                    }
                    else if (serverForm != null)
                    {
                        InputData.StartupInstance = serverForm;
                    }
                    else if (serverForm == null && !IsNetworkConnected)
                    {
                        InputData.StartupInstance = localForm;
                    }
                    else
                    {
                        // New form
                        localForm.AllQuestions?.Select(x => x.Answer.ResetAnswer());
                        // Reuses the template stored with the local form, so this path makes no
                        // template request to the server.
                        InputData.StartupInstance = new StartupFormModel(InputData, localForm.Template);
                    }

                    // All path construct the question list at the end
                    InputData.StartupInstance.InitializeQuestions(InputData);
                }

                // The whole instance was swapped, so every bound property, including IsSubmitted,
                // IsNotSubmitted and SaveButtonText, must re-read from it.
                RaiseAllPropertiesChanged();
            }
            catch (Exception ex)
            {
                this.LogError(this, ex);
                await ShowAlert(ex.Message, "Ok", "Confirm");
                throw;
            }
        }

        /// <summary>
        /// Runs the base screen logic first, then records a page-load analytics event tagged with
        /// the runtime platform.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();

            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.JobSitePageLoaded, new Dictionary<string, string>
            {
                {GlobalConstants.AnalyticsStringConstants.Platform , Device.RuntimePlatform},
            });
        }
    }
}
