/*
 * Drives a screen that lists the documents of one category for a unit identified by a serial
 * number. OnInitialized reads the category, serial number, model number and section list from its
 * arguments. On a background task it then waits for a pending document load if one is flagged, and
 * fills either the grouped control-file list (ListOfDocs, through SetupData and SetupList) or the
 * flat list (ListOfRegularDocs, through ListOfDocuments). Setting SearchText rebuilds whichever
 * list applies, filtered by name. Selecting an item resolves a URI and opens the viewer.
 * AttachCommand adds a picked file to the session documents and uploads it while UpdateProgress
 * writes progress onto that entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using IConfiguration = JALBERIO.Products.Mobile.Navigator.Core.Contracts.IConfiguration;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlFilesModel;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Newtonsoft.Json;
using PubSub;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	public class CategoryDocumentListViewModel : BaseViewModelEx, ISelfRegistration
	{
		private ICommand _attachCommand;
	    private readonly ICustomFilePicker _filePicker;
		private readonly IStartupFormService _formService;
		private readonly IDocumentLoader _loader;
		private readonly IDisplayMessageService _displayMessageService;
		private readonly List<UploadBytesProgress> progressList = new List<UploadBytesProgress>();
		private DocumentDetail _selectedItem;
		private bool ableToAttach;
		/// <summary>
		/// Full grouped control-file list built by SetupList; SetupData copies or filters it into
		/// ListOfDocs for display, so a search does not shrink this source list.
		/// </summary>
		private List<ControlFilesIndexModel> AllListOfDocs;
		private string category;
        /// <summary>
        /// EnumConnector and EmptySpace turn DocumentFilter names into display and match text, e.g.
        /// Wiring_Diagrams becomes "Wiring Diagrams".
        /// </summary>
        private readonly char EnumConnector = '_';
        private readonly char EmptySpace = ' ';
		/// <summary>
		/// Matched with Contains against the lowercased document name, so any name holding "csv"
		/// anywhere qualifies, not only a trailing extension.
		/// </summary>
		private readonly string csvExtension = "csv";
		/// <summary>
		/// Set from the first navigation argument; it decides which list, title and analytics event
		/// the screen uses.
		/// </summary>
		private DocumentTypes DocumentType;
		private ObservableCollection<ControlFilesIndexModel> listOfDocs;
		private ObservableCollection<DocumentDetail> listOfRegularDocs;
		private string searchText;
		private string ModelNumber;
		private List<Section> AllSectionList;
		private IConfiguration _configuration;

		/// <summary>
		/// Second navigation argument; passed to the form service for the form lookup, uploads and
		/// the control document.
		/// </summary>
		public string SerialNumber { get; private set; }

		/// <summary>
		/// ListOfDocs and AllListOfDocs start empty and Category blank, so bindings and the later
		/// Insert and Add calls in SetupList see non-null values.
		/// </summary>
		public CategoryDocumentListViewModel(IBaseViewModelArgs args, IDocumentLoader loader, ICustomFilePicker filePicker,
			IStartupFormService formService, IConfiguration configuration) : base(args)
		{
			_loader = loader;
			_filePicker = filePicker;
			_formService = formService;
			_displayMessageService = args.DisplayMessageService;
			ListOfDocs = new ObservableCollection<ControlFilesIndexModel>();
			Category = string.Empty;
			_configuration = configuration;
			AllListOfDocs = new List<ControlFilesIndexModel>();
		}

		public bool AbleToAttach
		{
			get => ableToAttach;
			set
			{
				ableToAttach = value;
				RaisePropertyChanged("AbleToAttach");
			}
		}

		public ICommand AttachCommand
		{
			// The command is created on first access and reused; its async lambda is not awaited
			// by the caller, so errors are caught inside attachDocument.
			get { return _attachCommand ?? (_attachCommand = new Command(async () => { await attachDocument(); })); }
		}
		public string Category
		{
			get => category; set
			{
				category = value;
				RaisePropertyChanged("Category");
			}
		}

		public ObservableCollection<ControlFilesIndexModel> ListOfDocs
		{
			get => listOfDocs;
			set
			{
				listOfDocs = value;
				RaisePropertyChanged("ListOfDocs");
			}
		}

		public ObservableCollection<DocumentDetail> ListOfRegularDocs
		{
			get => listOfRegularDocs;
			set
			{
				listOfRegularDocs = value;
				RaisePropertyChanged("ListOfRegularDocs");
			}
		}

		/// <summary>
		/// Setting the text starts OnSearhTextChanged without awaiting it, and no change
		/// notification is raised for SearchText itself.
		/// </summary>
		public string SearchText
		{
			get => searchText;
			set
			{
				searchText = value;
				OnSearhTextChanged(value);
			}
		}

		public DocumentDetail SelectedItem
		{
		    get => _selectedItem;
		    set
		    {
		        // Null assignments are ignored and the previous selection stays;
		        // OnDocumentItemSelected runs on every non-null assignment, even when the same
		        // item is set again, and its task is not awaited.
		        if (value != null)
		        {
		            RaiseAndSetIfChanged(ref _selectedItem, value);
		            OnDocumentItemSelected(value);
		        }
		    }
		}
        
        /// <summary>
        /// Gives a document name an extension when it has none, taking it from URL first and
        /// AuthorizedURL second; e.g. name "Guide" with a URL ending in "guide.pdf" becomes
        /// "Guide.pdf". If neither has an extension, the name is left unchanged. The document is
        /// changed in place and returned, so it can be used inside Select.
        /// </summary>
        private DocumentDetail CheckAndAppendFileExtension(DocumentDetail doc)
        {
            if (!Path.HasExtension(doc.DocumentName))
            {
                string extension = string.Empty;
                if (Path.HasExtension(doc.URL))
                {
                    extension = Path.GetExtension(doc.URL);
                }
                else if (Path.HasExtension(doc.AuthorizedURL.OriginalString))
                {
                    extension = Path.GetExtension(doc.AuthorizedURL.OriginalString);
                }
                doc.DocumentName += extension;
            }
            return doc;
        }

        /// <summary>
        /// Chooses where the document opens from. Local documents use LocalURL. Remote URLs
        /// containing "https" open directly, except for engineering guides and install operations,
        /// which use AuthorizedURL after the name gets an extension. Any other URL is treated as
        /// relative and joined to the configured AzureFxURL under "api/". Documents missing a URL
        /// or name are skipped without a message, and any failure, such as a malformed URI, is
        /// shown as an alert.
        /// </summary>
        internal async Task OnDocumentItemSelected(DocumentDetail document)
		{
			try
			{
				Uri documentUri = null;
				if (document != null && !string.IsNullOrWhiteSpace(document.URL) && !string.IsNullOrWhiteSpace(document.DocumentName))
				{
					if (!document.isLocal)
					{
						if (document.URL.Contains("https", StringComparison.OrdinalIgnoreCase))
						{
							if (DocumentType.Equals(DocumentTypes.ENGINEERING_GUIDE) || DocumentType.Equals(DocumentTypes.INSTALL_OPERATIONS))
							{
								document = CheckAndAppendFileExtension(document);
								documentUri = document.AuthorizedURL;
							}
							else
							{
								documentUri = new Uri(document.URL);
							}
						}
						else
						{
							// Uri(base, relative) resolution applies here, so a base path without
							// a trailing slash loses its last segment before "api/" and the
							// document URL are appended.
							documentUri = new Uri(new Uri(_configuration.AzureFxURL), "api/" + document.URL);
						}
					}
					else
					{
						documentUri = new Uri(document.LocalURL);
					}

					await ExecuteDocumentViewer(documentUri, document.DocumentName, document.isLocal);
				}
			}
			catch (Exception exception)
			{
				await ShowAlert(exception.Message, "Ok");
			}
		}

		/// <summary>
		/// Arguments are positional: document type, serial number, model number and section list,
		/// with defaults for missing positions; with null args the earlier values stay. The loading
		/// work runs on a task that is not awaited, so base initialization returns before the lists
		/// are filled.
		/// </summary>
		public override Task OnInitialized(params object[] args)
		{
			if (args != null)
			{
				DocumentType = args.Length > 0 ? (DocumentTypes) args[0] : default;
				SerialNumber = args.Length > 1 ? (string) args[1] : string.Empty;
				// Interpolation turns any argument type into text, and a null third argument
				// becomes an empty string.
				ModelNumber = args.Length > 2 ? $"{args[2]}" : string.Empty;
				// A fourth argument that is not a List<Section> yields an empty list rather than
				// null.
				AllSectionList = args.Length > 3 ? args[3] as List<Section> ?? new List<Section>() : new List<Section>();
			}

			Task.Run(async () =>
			{
				try
				{
				// When a document load is flagged as running, a wait message stays up until the
				// next DocumentListChangedMessage arrives on the hub.
				if (GlobalConstants.IsDocumentLoading)
				{
					using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
					{
						await WaitUnitGetDocsFromSubscriber();
					}
				}

                // Clears the collection currently bound before a new one is assigned or the
                // grouped list is rebuilt.
                ListOfRegularDocs?.Clear();

                if (DocumentType == DocumentTypes.CONTROL_FILES)
				{
					Category = AppResources.DocumentCategory_ControlFiles;
					// With UseExisitingData left false, SetupData goes to SetupList and fetches
					// the control document afresh.
					await SetupData(AllowEmptyList: true);
				}
				else
                {
                    ListOfRegularDocs = new ObservableCollection<DocumentDetail>(ListOfDocuments());
                }
                
				// The page name comes from GetDocumentTypePageName, and the runtime platform is
				// recorded as an event property.
				Analytics.TrackEvent(GetDocumentTypePageName(DocumentType), new Dictionary<string, string> { { GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
				}
				catch (Exception exception)
				{
					// Errors are logged and shown here because nothing awaits this background
					// task.
					this.LogError(this, exception);
					await ShowAlert(exception.Message, "Ok");
				}
			});

			return base.OnInitialized(args);
		}
        
        /// <summary>
        /// Completes with the document list of the first DocumentListChangedMessage published after
        /// subscribing; a message sent before the subscription is not seen, and TrySetResult makes
        /// later messages have no effect on the task.
        /// </summary>
        private Task WaitUnitGetDocsFromSubscriber()
		{
			TaskCompletionSource<List<DocumentDetail>> task = new TaskCompletionSource<List<DocumentDetail>>();
			Hub.Default.Subscribe<DocumentListChangedMessage>(docs => task.TrySetResult(docs?.Documents));

			return task.Task;
		}

		/// <summary>
		/// Maps the document type to its analytics event name; types without a case, such as
		/// ENGINEERING_GUIDE, fall back to the generic category page name.
		/// </summary>
		private string GetDocumentTypePageName(DocumentTypes type)
		{
			string title = null;
			switch (type)
			{
				case DocumentTypes.CONTROL_FILES:
					title = GlobalConstants.AnalyticsStringConstants.ControlFilesPageLoaded;
					break;
				case DocumentTypes.END_OF_LINE_REPORT:
					title = GlobalConstants.AnalyticsStringConstants.EndOfLineReportPageLoaded;
					break;
				case DocumentTypes.WEIGHTS_RIGGING:
					title = GlobalConstants.AnalyticsStringConstants.WeightsAndRiggingPageLoaded;
					break;
				case DocumentTypes.WIRING_DIAGRAMS:
					title = GlobalConstants.AnalyticsStringConstants.WiringDiagramsPageLoaded;
					break;
				case DocumentTypes.INSTALL_OPERATIONS:
					title = GlobalConstants.AnalyticsStringConstants.InstallationOperationPageLoaded;
					break;
				case DocumentTypes.PERFORMANCE_REPORT:
					title = GlobalConstants.AnalyticsStringConstants.PerformanceReportPageLoaded;
					break;
				case DocumentTypes.PRODUCT_DRAWINGS:
					title = GlobalConstants.AnalyticsStringConstants.ProductDrawingPageLoaded;
					break;
				case DocumentTypes.STARTUP_FILES:
					title = GlobalConstants.AnalyticsStringConstants.UploadDownloadPageLoaded;
					break;
				case DocumentTypes.UNIT_DRAWING:
					title = GlobalConstants.AnalyticsStringConstants.UnitDrawingPageLoaded;
					break;
				default:
					title = GlobalConstants.AnalyticsStringConstants.CategoryDocumentListPageLoaded;
					break;
			}
			return title;
		}

		public override async Task OnShowScreen()
		{
			await base.OnShowScreen();

			// Workaround for Android, since the OnInitialized is called only one time.
			RaisePropertyChanged("Category");
			RaisePropertyChanged("ListOfDocs");
		}

		public override Task OnHideScreen()
		{
			Hub.Default.Unsubscribe<DocumentListChangedMessage>(doc => { });

			return base.OnHideScreen();
		}
        
        /// <summary>
        /// Lets the user choose a source and pick a file, loads the existing startup form for the
        /// serial number, then adds a local in-progress DocumentDetail to the session and uploads
        /// it. A cancelled or empty pick returns before anything changes. After the upload, the
        /// returned file name becomes the ExternalID of list and session entries whose Id matches
        /// the uploaded document's Id.
        /// </summary>
        private async Task attachDocument()
		{
			try
			{
				// The chosen action-sheet label is handed to the file picker unchanged.
				var action = await _displayMessageService.ShowActionSheet(string.Empty,
					AppResources.cancel, null, AppResources.selectFile, AppResources.pickImage, AppResources.camera);
				var filePath = await _filePicker.SelectFileAsync(action);
				if (string.IsNullOrEmpty(filePath))
				{
					return;
				}
				using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
				{
					// The form is fetched under a wait message before the upload starts; its
					// result is not used in this method.
					await _formService.GetExistingForm(SerialNumber);
				}
				var fileName = Path.GetFileName(filePath);
				var attachment = new StartupAttachment(fileName, filePath);
				if (!string.IsNullOrEmpty(filePath))
				{
					// The entry is marked local, points at the picked path and starts in progress,
					// so the list can show it before the upload finishes.
					var document = new DocumentDetail
                    {
                        Audience = string.Empty,
                        DocumentCategory = GlobalConstants.DocumentConstants.CategoryStartupAttachement,
                        DocumentName = attachment.Name,
                        ExternalID = string.Empty,
                        Status = GlobalConstants.DocumentConstants.StatusPublished,
                        AuthorizedURL = new Uri(attachment.FileName),
                        isLocal = true,
                        LocalURL = filePath,
                        URL = attachment.FileName,
                        InProgress = true,
                        CancelTaskCommand = new Command(async (obj) =>
                        {
                            // Cancelling stops the upload through the attachment's callback, then
                            // removes the session document whose name equals the attachment's
                            // document name and rebuilds the flat list.
                            attachment.CancelTask?.Invoke();
                            var outdoc = Currentsession.Documents.Where(doc => attachment.docDeatils != null && (doc.DocumentName?.Equals(attachment.docDeatils.DocumentName) ?? false)).FirstOrDefault();
                            if (outdoc != null)
                            {
                                Currentsession.Documents.Remove(outdoc);
                                ListOfRegularDocs = new ObservableCollection<DocumentDetail>(ListOfDocuments());
                            }
                        })
                    };
					// Linking the document to the attachment lets the cancel command find it by
					// name.
					attachment.docDeatils = document;
					// Adding to the session before rebuilding means ListOfDocuments includes the
					// new entry when its category matches the current type.
					Currentsession.Documents.Add(document);
					ListOfRegularDocs = new ObservableCollection<DocumentDetail>(ListOfDocuments());
					var progress = new Progress<UploadBytesProgress>();
					// Progress is written to the new attachment itself, even if the list is
					// rebuilt or searched during the upload.
					progress.ProgressChanged += (s, args) => UpdateProgress(document, args);

					var result = await _formService.UploadWithProgress(SerialNumber, attachment, progress);
					// Select with ToList only runs the assignment on each item; the projected list
					// is discarded. If the upload returns null, the Id is compared with null and
					// no entry changes.
					ListOfRegularDocs.Select(x => {
						if (!string.IsNullOrEmpty(x.Id) && x.Id.Equals(result?.docDeatils?.Id))
						{
							x.ExternalID = result.FileName;
						}
						return x;
					}).ToList();
					Currentsession.Documents.Select(x => {
						if (!string.IsNullOrEmpty(x.Id) && x.Id.Equals(result?.docDeatils?.Id))
						{
							x.ExternalID = result.FileName;
						}
						return x;
					}).ToList();
				}
			}
			catch (Exception exception)
			{
				this.LogError(this, exception);
				await ShowAlert(exception.Message, "Ok");
			}
		}

		/// <summary>
		/// Builds the flat list for the current type and sets Category and AbleToAttach as side
		/// effects; only STARTUP_FILES enables attaching. Session-backed types match
		/// DocumentCategory against the mapped category string. Wiring diagrams, weights and
		/// rigging, unit drawings, performance reports and end-of-line reports come from the
		/// navigation sections whose FileCategory matches a filter string. Types without a case
		/// give an empty list.
		/// </summary>
		private List<DocumentDetail> ListOfDocuments()
		{
		    AbleToAttach = false;
		    string filterString = "";
		    List<DocumentDetail> docList = null;
		    switch (DocumentType)
		    {
		        case DocumentTypes.INSTALL_OPERATIONS:
		            Category = AppResources.DocumentCategory_InstallOperations;
		            // Install operations exclude tech guides and entries with no literature type,
		            // while engineering guides take only tech guides.
		            docList = Currentsession.Documents.Where(x =>
		                x.DocumentCategory?.Equals(DocumentTypeCategoryMapper.GetString(DocumentType)) == true && x.LiteratureType != null 
		                         && x.LiteratureType != GlobalConstants.DocumentConstants.TechGuides).Select(x => {
		                // CheckAndAppendFileExtension changes the session documents themselves, so
		                // the appended extension stays on them after this call.
		                return CheckAndAppendFileExtension(x);
		            }).ToList();
		            break;
		        case DocumentTypes.PRODUCT_DRAWINGS:
		            Category = string.Empty;
		            docList = Currentsession.Documents.Where(x =>
		                x.DocumentCategory != null && x.DocumentCategory.Equals(DocumentTypeCategoryMapper.GetString(DocumentType))).ToList();
		            break;
		        case DocumentTypes.ENGINEERING_GUIDE:
		            Category = AppResources.DocumentCategory_EngineeringGuide;
		            docList = Currentsession.Documents.Where(x => x.DocumentCategory?.Equals(DocumentTypeCategoryMapper.GetString(DocumentType)) == true 
                         && x.LiteratureType?.Equals(GlobalConstants.DocumentConstants.TechGuides) == true).Select(x => {
                        return CheckAndAppendFileExtension(x);
                    }).ToList();
		            break;
		        case DocumentTypes.WIRING_DIAGRAMS:
		            filterString = DocumentFilter.Wiring_Diagrams.ToString().Replace(EnumConnector, EmptySpace);
		            Category = DocumentFilter.Wiring_Diagrams.ToString().Replace(EnumConnector, EmptySpace);
                    // Wiring diagrams fall back to session documents of the mapped category when
                    // no navigation section matches.
                    docList = GetFiltredDocumentList(filterString, AllSectionList);
		            if(!docList.Any())
                    {
                        docList = Currentsession.Documents.Where(x =>
                            x.DocumentCategory != null && x.DocumentCategory.Equals(DocumentTypeCategoryMapper.GetString(DocumentType))).ToList();
                    }
		            break;
		        case DocumentTypes.WEIGHTS_RIGGING:
		            Category = AppResources.RiggingAndSupplementalDrawingsText;
		            filterString = DocumentFilter.Supplemental_Drawings_Report.ToString().Replace(EnumConnector, EmptySpace);
		            docList = GetFiltredDocumentList(filterString, AllSectionList);
		            break;
		        case DocumentTypes.CONTROL_FILES:
		            Category = AppResources.ControlsFilesTitle;
		            docList = Currentsession.Documents.Where(x => x.DocumentCategory?.Equals(DocumentTypeCategoryMapper.GetString(DocumentType)) == true).ToList();
		            break;
		        case DocumentTypes.STARTUP_FILES:
		            Category = AppResources.DocumentCategory_StartupDocuments;
		            AbleToAttach = true;
		            docList = Currentsession.Documents.Where(x => x.DocumentCategory?.Equals(DocumentTypeCategoryMapper.GetString(DocumentType)) == true).Select(x => {
                        // ShowProgress is written onto the session documents themselves, not onto
                        // copies.
                        x.ShowProgress = AbleToAttach;
		                return x;
		            }).ToList();
                    break;
		        case DocumentTypes.UNIT_DRAWING:
	                Category = DocumentFilter.Unit_Drawing.ToString().Replace(EnumConnector, EmptySpace);
		            filterString = DocumentFilter.Unit_Drawing.ToString().Replace(EnumConnector, EmptySpace);
		            docList = GetFiltredDocumentList(filterString, AllSectionList);
                    break;
		        case DocumentTypes.PERFORMANCE_REPORT:
		            Category = AppResources.PerformanceReportText;
		            filterString = DocumentFilter.Performance_Report.ToString().Replace(EnumConnector, EmptySpace);
		            docList = GetFiltredDocumentList(filterString, AllSectionList);
		            break;
		        case DocumentTypes.END_OF_LINE_REPORT:
		            Category = DocumentFilter.End_Of_Line_Report.ToString().Replace(EnumConnector, EmptySpace);
                    filterString = DocumentFilter.End_Of_Line_Report.ToString().Replace(EnumConnector, EmptySpace);
		            docList = GetFiltredDocumentList(filterString, AllSectionList);
		            break;
		        default:
		            break;
		    }
		    Console.WriteLine($"Document list => {docList?.Count}");
		    return docList ?? new List<DocumentDetail>();
		}

        /// <summary>
        /// Turns navigation sections whose FileCategory equals the filter, ignoring case, into
        /// documents carrying only a name and URL; e.g. filter "Unit Drawing" matches FileCategory
        /// "unit drawing". An empty section list gives an empty result.
        /// </summary>
        private List<DocumentDetail> GetFiltredDocumentList(string filterString, List<Section> AllSectionList)
        {
            if (AllSectionList.ToList().Count > 0)
            {
                return AllSectionList.ToList().Where(wiringDoc => wiringDoc.FileCategory.Equals(filterString, StringComparison.OrdinalIgnoreCase)).ToList().Select(wiring_doc => new DocumentDetail()
                {
                    DocumentName = wiring_doc.FileName,
                    URL = wiring_doc.FileUrl,
                }).ToList();
            }
            return new List<DocumentDetail>();
        }

		/// <summary>
		/// Control files re-filter the grouped list from AllListOfDocs without fetching again.
		/// Other types rebuild from ListOfDocuments and keep names containing the text, ignoring
		/// case. Blank or whitespace text restores the full list.
		/// </summary>
		private async Task OnSearhTextChanged(string text)
		{
			// Both collections are cleared first because SetupData adds filtered groups into the
			// existing ListOfDocs rather than replacing it.
			ListOfDocs?.Clear();
			ListOfRegularDocs?.Clear();

			if (DocumentTypes.CONTROL_FILES == DocumentType)
			{
				if (!string.IsNullOrWhiteSpace(text))
				{
					await SetupData(AllowEmptyList: false, UseExisitingData: true);
				}
				else
				{
					await SetupData(AllowEmptyList: true, UseExisitingData: true);
				}
			}
			else if (!string.IsNullOrWhiteSpace(text))
			{
				var document = ListOfDocuments().Where(doc => doc.DocumentName?.Contains(text, StringComparison.OrdinalIgnoreCase) == true).ToList();
				ListOfRegularDocs = new ObservableCollection<DocumentDetail>(document);
			}
			else
			{
				ListOfRegularDocs = new ObservableCollection<DocumentDetail>(ListOfDocuments());
			}
		}

		/// <summary>
		/// With UseExisitingData false, it fetches fresh data through SetupList. Otherwise a
		/// non-blank SearchText works on a JSON deep copy of AllListOfDocs, so trimming sections
		/// leaves the source groups whole. When AllowEmptyList is false, only groups with a
		/// matching file name are added, each cut down to those files; e.g. with "fan", a group
		/// holding "Fan.csv" and "Pump.csv" shows only "Fan.csv", and a group with no match is left
		/// out.
		/// </summary>
		private async Task SetupData(bool AllowEmptyList = true, bool UseExisitingData = false)
        {
            if (UseExisitingData)
            {
                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    var allDocs = JsonConvert.DeserializeObject<List<ControlFilesIndexModel>>(JsonConvert.SerializeObject(AllListOfDocs));
                    allDocs.ForEach(doc =>
                    {
                        {
                            if (!AllowEmptyList)
                            {
                                doc.SectionList = doc.SectionList.Where(docItem => docItem.FileName?.Contains(SearchText, StringComparison.OrdinalIgnoreCase) == true).ToList();
                                if (doc.SectionList?.Count > 0)
                                {
                                    doc.SectionList = doc.SectionList.Where(d =>
                                        d.FileName?.Contains(SearchText, StringComparison.OrdinalIgnoreCase) == true).ToList();
                                    ListOfDocs.Add(doc);
                                }

                            }
                            else
                            {
                                ListOfDocs.Add(doc);
                            }
                        }
                    });

                }
                else
                {
                    // Blank SearchText shows every stored group unfiltered.
                    ListOfDocs = new ObservableCollection<ControlFilesIndexModel>(AllListOfDocs);
                }
            }
            else
            {
                await SetupList();
            }
		}

		/// <summary>
		/// Fetches the controls-page document for the serial and model numbers and groups its
		/// sections into display groups. Groups with a blank name are dropped; the group made from
		/// session documents has no DocumentTypeName, so that filter removes it. The factory and
		/// uploaded-CSV groups are then added when non-empty, the first group is set to stay
		/// expanded if it has sections, and ListOfDocs is replaced.
		/// </summary>
		private async Task SetupList()
		{
			List<ControlFilesIndexModel> list = new List<ControlFilesIndexModel>();

			var controlDocument = await _formService.GetControlDocument(SerialNumber, DocumentFilter.ControlsPage.ToString(), ModelNumber);

			if (controlDocument != null && controlDocument.Section != null && controlDocument.Section.Any())
			{
				// GroupBy keeps first-seen key order; e.g. sections with FileCategory "A", "B",
				// "A" give group A with two sections, then group B with one.
				var groups = controlDocument.Section.GroupBy(section => section.FileCategory);

				foreach (var item in groups) 
				{
					list.Add(new ControlFilesIndexModel() { DocumentTypeName = item.Key, SectionList = item.AsEnumerable().ToList() });
				}

				var textList = Currentsession.Documents.Where(x => x.DocumentCategory != null && x.DocumentCategory.Equals(DocumentTypeCategoryMapper.GetString(DocumentType))).ToList();
				list.Add(new ControlFilesIndexModel()
				{
					SectionList = (textList.Select(doc => new Section() { FileUrl = doc.URL, FileName = AppResources.ControlsFilesTitle })).ToList()
				});
				var filteredList = list.Where(doc => !string.IsNullOrWhiteSpace(doc.DocumentTypeName)).ToList();
				AllListOfDocs = filteredList;

			}

            // The factory group is built from session documents of this category and is
            // inserted when it holds at least one entry.
            ControlFilesIndexModel factoryGroup = new ControlFilesIndexModel()
            {
                Id = 1,
                DocumentTypeName = AppResources.FactoryControlFiles,
                SectionList = ((Currentsession.Documents.Where(x => x.DocumentCategory?.Equals(DocumentTypeCategoryMapper.GetString(DocumentType)) == true)).Select(doc => new Section
                {
                    Id = null,
                    FileCategory = AppResources.FactoryControlFiles,
                    FileName = doc?.DocumentName,
                    FileUrl = doc?.URL,
                    SectionMessage = AppResources.FactoryControlFilesPopupMessage,
                    SerialNumber = SerialNumber
                })).ToList()
            };

            if (factoryGroup.SectionList != null && factoryGroup.SectionList.Any())
            {
                // Inserting at index 1 keeps the first control group at the top; if AllListOfDocs
                // is empty here, the group is inserted at index 0.
                AllListOfDocs?.Insert(Math.Min(1, AllListOfDocs.Count), factoryGroup);
            }

            // Uploaded startup attachments whose name contains csv form their own group at the
            // end, carrying isLocal and LocalURL over from the session document.
            ControlFilesIndexModel uploadedCsvGroup = new ControlFilesIndexModel()
            {
                Id = 2,
                DocumentTypeName = AppResources.Controls_Uploaded_Control_Documents,
                SectionList = ((Currentsession.Documents.Where(x => x.DocumentCategory?.Equals(AppResources.StartupAttachments) == true && x.DocumentName?.ToLower().Contains(csvExtension) == true)).Select(doc => new Section
                {
                    Id = null,
                    FileCategory = AppResources.Controls_Uploaded_Control_Documents,
                    FileName = doc?.DocumentName,
                    FileUrl = doc?.URL,
                    isLocal = doc.isLocal,
                    LocalURL = doc.LocalURL,
                    SectionMessage = AppResources.FactoryControlFilesPopupMessage,
                    SerialNumber = SerialNumber
                })).ToList()
            };

            if (uploadedCsvGroup.SectionList != null && uploadedCsvGroup.SectionList.Any())
            {
                AllListOfDocs?.Add(uploadedCsvGroup);
            }
            var firstGroup = AllListOfDocs?.FirstOrDefault();
            if (firstGroup != null)
            {
                // Only the first group is marked to stay expanded, and only when it has sections.
                firstGroup.KeepExpanded = firstGroup.SectionList?.Any() == true;
            }

            // A new collection is assigned so the setter raises the change for the bound list.
            ListOfDocs = new ObservableCollection<ControlFilesIndexModel>(AllListOfDocs);
        }

		/// <summary>
		/// Copies upload progress onto the document. The finished and in-progress flags are always
		/// opposites, and ProgressTotal equals PercentComplete. ProgressCompleted is the bytes sent
		/// in megabytes, rounded to two places; e.g. 3,670,016 bytes gives 3.5.
		/// </summary>
		private void UpdateProgress(DocumentDetail doc, UploadBytesProgress args)
		{
			doc.IsFinished = args.IsFinished;
			doc.InProgress = !args.IsFinished;
			var size = 100f * args.PercentComplete / 100f;
			doc.ProgressTotal = (double)size;
			var completed = args.BytesSended / 1024f / 1024f;
			doc.ProgressCompleted = Math.Round(completed, 2);
		}
	}
}
