/*
 * Drives the startup-form attachment step: the user picks a required backup file and any number of
 * supporting files, views or deletes them, adds comments, and submits. Attachments live on
 * InputData.StartupInstance, which OnInitialized must set before any other member is used, because
 * the BackupAttachment setter and the commands dereference it. Supporting files also get a
 * DocumentDetail that is held in documentsToSubmit until a successful save moves it into the
 * session's Documents. ViewDocumentCommand sets inViewMode while the viewer runs so that
 * OnValidation skips the backup check, and NextCommand validates, saves and then navigates back to
 * ProductHomeViewModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using IConfiguration = JALBERIO.Products.Mobile.Navigator.Core.Contracts.IConfiguration;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    public class StartupAttachmentListViewModel : StartupBaseViewModel, ISelfRegistration
    {
        private IDocumentLoader _docLoader;
        private ICustomFilePicker _filePicker;
        private IConfiguration _configuration;
        private ICommand _attachCommand;
        private StartupAttachment _backupAttachment;
        private string comments;
        private ICommand _startupDeleteAttachmentCommand;
        private ICommand _viewDocumentCommand;
        private ICommand _nextCommand;
        private IDisplayMessageService _displayMessageService;

        public StartupInputDataForVM InputData { get; private set; }

        public string Comments { get => comments; set { comments = value; RaisePropertyChanged("Comments"); } }

        public StartupAttachmentListViewModel(IStartupFormService formService, IStartupFormData dataStore, IDocumentLoader docLoad, IConfiguration configuration, ICustomFilePicker filePicker, IBaseViewModelArgs args) : base(dataStore, formService, args)
        {
            _displayMessageService = args.DisplayMessageService;
            _docLoader = docLoad;
            _configuration = configuration;
            _filePicker = filePicker;
        }

        /// <summary>
        /// Writes through to InputData.StartupInstance, so setting it before InputData is assigned
        /// throws NullReferenceException; setting null also clears the backup stored on the
        /// instance.
        /// </summary>
        public StartupAttachment BackupAttachment { get => _backupAttachment; set { RaiseAndSetIfChanged(ref _backupAttachment, value); InputData.StartupInstance.BackupAttachment = value; } }

        /// <summary>
        /// Builds a new filtered list on every read, hiding entries flagged Deleted, so callers
        /// raise PropertyChanged for Attachments after each change to make bindings read it again.
        /// Returns null when InputData, the instance or its list is null.
        /// </summary>
        public List<StartupAttachment> Attachments => InputData?.StartupInstance?.Attachments?.Where(x => !x.Deleted).ToList();

        /// <summary>
        /// The command parameter decides whether the picked file becomes the backup or a supporting
        /// attachment; attachDocument catches its own failures, so none reach the command.
        /// </summary>
        public ICommand AttachCommand => _attachCommand ?? (_attachCommand = new Xamarin.Forms.Command<AttachmentTypes>(async (t) => await attachDocument(t)));
        
        public ICommand DeleteCommand => _startupDeleteAttachmentCommand ?? (_startupDeleteAttachmentCommand = new Xamarin.Forms.Command<StartupAttachment>(t => DeleteDocument(t)));

        /// <summary>
        /// True only while ViewDocumentCommand awaits the viewer; during that window OnValidation
        /// returns true without checking for a backup.
        /// </summary>
        bool inViewMode { get; set; } = false;

        public ICommand ViewDocumentCommand => _viewDocumentCommand ?? (_viewDocumentCommand = new Xamarin.Forms.Command<StartupAttachment>(async e =>
        {
            // A null parameter, or an attachment without a stored file, does nothing.
            if (e?.HasAttachment ?? false)
            {
                inViewMode = true;
                // The relative path api/startupformattach/{serial}/{file name} is resolved against
                // the configured base URL by standard URI rules. A base whose path ends in /svc
                // with no trailing slash therefore yields /api/... rather than /svc/api/...
                await ExecuteDocumentViewer(new Uri(new Uri(_configuration.AzureFxURL), "api/startupformattach/" + InputData.SerialNumber + "/" + e.FileName), e.FileName, false, false);
                inViewMode = false;
            }
        }));

        public ICommand NextCommand => _nextCommand ?? (_nextCommand = new Xamarin.Forms.Command(async () =>
                                       {
                                           // Only a form that is already marked submitted gets a
                                           // new UTC revision date, so the first submission leaves
                                           // RevisionDate unchanged.
                                           if (InputData.StartupInstance.JobDetails.IsSubmitted)
                                           {
                                               InputData.StartupInstance.JobDetails.RevisionDate = DateTime.UtcNow;
                                           }
                                           InputData.StartupInstance.Comments = Comments;
                                           // Comments and IsSubmitted are written before
                                           // validation, so they remain on the instance even when
                                           // validation fails and nothing is saved.
                                           InputData.StartupInstance.JobDetails.IsSubmitted = true;
                                           if (await OnValidation())
                                           {
                                               // Once validation passes, navigation back happens
                                               // whether or not this save succeeds; the analytics
                                               // event and the session update follow only a
                                               // successful save.
                                               if (await SaveStartupData(InputData))
                                               {
                                                Analytics.TrackEvent(JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.StartupSheetCompleted, new System.Collections.Generic.Dictionary<string, string>()
                                                {
                                                   { JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.CurrentTimeInUTC, DateTime.UtcNow.ToString() },
                                                   { JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.SerialNo,InputData.SerialNumber },
                                                   { JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.Platform, Xamarin.Forms.Device.RuntimePlatform }
                                                });
                                                // Supporting documents picked on this screen join
                                                // the session's Documents only after the save
                                                // succeeds.
                                                if (documentsToSubmit?.Count > 0)
                                                   {
                                                       Currentsession?.Documents?.AddRange(documentsToSubmit);
                                                   }
                                               }
                                               await NavigateBackTo<ProductHomeViewModel>();
                                           }
                                       }));

        /// <summary>
        /// Marks an attachment deleted instead of removing it, so it stays in
        /// StartupInstance.Attachments with Deleted set and only the Attachments property hides it.
        /// A null argument does nothing beyond showing the wait message.
        /// </summary>
        private void DeleteDocument(StartupAttachment attachment)
        {
            using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
            {
                if (attachment != null)
                {
                    if (attachment.IsLocal)
                    {
                        // Only local files are removed from storage, and FileName is used as their
                        // path.
                        File.Delete(attachment.FileName);
                    }

                    attachment.HasAttachment = false;
                    attachment.Deleted = true;
                    // Drops the pending DocumentDetail, so a deleted supporting file is not
                    // appended to the session after saving.
                    if (attachment.docDeatils != null)
                        documentsToSubmit?.Remove(attachment.docDeatils);

                    if (attachment == BackupAttachment)
                    {
                        // A non-local backup is put into Attachments with Deleted set, so the
                        // instance still holds a record of it after BackupAttachment is cleared; a
                        // local backup is simply dropped.
                        if (!attachment.IsLocal)
                        {
                            InputData.StartupInstance.Attachments.Add(attachment);
                        }

                        BackupAttachment = null;
                    }

                    RaisePropertyChanged("Attachments");
                    RaisePropertyChanged("BackupAttachment");
                }
            }
        }

        /// <summary>
        /// Asks for a source through an action sheet, hands that choice to the file picker and
        /// wraps the returned path. Any exception is logged and shown in an alert instead of
        /// propagating to the command.
        /// </summary>
        private async Task attachDocument(AttachmentTypes type)
        {
            try
            {
                var choice = await _displayMessageService.ShowActionSheet(string.Empty, AppResources.cancel, null, AppResources.selectFile, AppResources.pickImage, AppResources.camera);
                var file = await _filePicker.SelectFileAsync(choice);
                // An empty result, or a path that is already in the full attachment list (compared
                // by FileName, deleted entries included), is ignored without a message.
                if (!string.IsNullOrEmpty(file) && !InputData.StartupInstance.Attachments.Any(x => x.FileName == file))
                {
                    // The name is the last path segment, so /docs/report.pdf gives report.pdf.
                    StartupAttachment startupAttachment = new StartupAttachment(Path.GetFileName(file), file);

                    switch (type)
                    {
                        case AttachmentTypes.Backup:
                            // A new backup replaces any previous one and is not added to
                            // Attachments.
                            BackupAttachment = startupAttachment;
                            RaisePropertyChanged("BackupAttachment");
                            break;
                        case AttachmentTypes.Supporting:
                            // A supporting file gets a DocumentDetail that points at the local
                            // file and carries the startup-attachment category and published
                            // status. Its AuthorizedURL is built from the file path, and new Uri
                            // throws for a path it cannot parse, which the catch below reports.
                            DocumentDetail docDeatils = new DocumentDetail()
                            {
                                Audience = string.Empty,
                                DocumentCategory = JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.DocumentConstants.CategoryStartupAttachement,
                                DocumentName = startupAttachment.Name,
                                ExternalID = string.Empty,
                                Status = JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.DocumentConstants.StatusPublished,
                                AuthorizedURL = new Uri(startupAttachment.FileName),
                                isLocal = true,
                                LocalURL = file,
                                URL = startupAttachment.FileName,
                                InProgress = false

                            };
                            startupAttachment.docDeatils = docDeatils;
                            // The pending list starts as null and is created for the first
                            // supporting file.
                            if (documentsToSubmit == null)
                                documentsToSubmit = new List<DocumentDetail>();
                            documentsToSubmit.Add(docDeatils);
                            InputData.StartupInstance.Attachments.Add(startupAttachment);

                            RaisePropertyChanged("Attachments");

                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogError(this, ex);
                await ShowAlert(ex.Message, "Ok", "Confirm");
            }
        }


        /// <summary>
        /// Holds the DocumentDetails of supporting files added on this screen and not yet deleted.
        /// It is null until the first one is added, which is why it is used with null-conditional
        /// operators elsewhere.
        /// </summary>
        private List<DocumentDetail> documentsToSubmit;

        public override async Task<bool> OnValidation()
        {
            // While the viewer is open, validation always passes. Otherwise a backup is required,
            // and if none is set an alert is shown and false is returned.
            if (!inViewMode)
            {
                var hasBackup = BackupAttachment != null;
                if (!hasBackup)
                    await ShowAlert("Backup File is required", "Ok", "Confirm");
                return hasBackup;
            }
            return true;
        }

        public override async Task OnInitialized(params object[] args)
        {
            // args[0] must be the StartupInputDataForVM. It is assigned first because the
            // BackupAttachment setter on the next line writes through to it.
            InputData = (StartupInputDataForVM)args[0];
            BackupAttachment = InputData.StartupInstance.BackupAttachment;
            Comments = InputData.StartupInstance.Comments;
            await base.OnInitialized(args);
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            // Each time the screen is shown, records a page-load analytics event tagged with the
            // runtime platform.
            Analytics.TrackEvent(JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.StartupSheetAttachmentPageLoaded, new System.Collections.Generic.Dictionary<string, string>()
            {
                {JALBERIO.Products.Mobile.Navigator.Business.Util.GlobalConstants.AnalyticsStringConstants.Platform,Xamarin.Forms.Device.RuntimePlatform }
            });
        }
    }
}
