/*
 * Saves a startup form locally and then uploads it, returning whether the upload reached the
 * success path. SaveStartupData first requires a logged-in session, then derives the job's
 * completed flag from the category statuses. It writes the instance to the local data store before
 * any network work, so a failed upload still leaves a local copy. The form is then sent through
 * the form service, and a success string from the server gates the follow-up attachment uploads.
 * Derived view models call it with their current input data.
 */
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using System;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    public abstract class StartupBaseViewModel : BaseViewModelEx
    {
        /// <summary>
        /// Local persistence for form instances, keyed by serial number.
        /// </summary>
        IStartupFormData _dataStore;
        /// <summary>
        /// Server-side save of the form and of its individual attachments.
        /// </summary>
        IStartupFormService _formService;
        protected StartupBaseViewModel(IStartupFormData dataStore,
            IStartupFormService formService,
            IBaseViewModelArgs args) : base(args)
        {
            _dataStore = dataStore;
            _formService = formService;
        }

        /// <summary>
        /// Returns false when not logged in, when the server reply is not the success string, or
        /// when the upload throws. Attachment upload failures after a successful form save do not
        /// change the true result.
        /// </summary>
        protected async Task<bool> SaveStartupData(StartupInputDataForVM InputData)
        {
            if (!Currentsession.IsLoggedIn)
            {
                await ShowAlert("Please Login to Save Startup Form", "Ok", "Confirm") ;
                return false;
            }


            // TrueForAll is true for an empty category list, so a form with no categories counts
            // as completed.
            InputData.StartupInstance.JobDetails.IsCompleted = InputData.StartupInstance.Categories.TrueForAll(x => x.Status == StartupCategoryStatus.Completed);

            using (new WaitMessageHandler(this, "Saving to local storage"))
            {
                LogInfo(this, $"Saving Startup Data for [{InputData.SerialNumber}] ");
                await _dataStore.UpdateModelAsync(InputData.SerialNumber, InputData.StartupInstance);
            }

            try
            {
                using (new WaitMessageHandler(this, "Uploading to Server"))
                {
                    int deletedDocsCount = 0;
                    // Only a completed job drops attachments marked deleted. This happens after
                    // the local write, and only the in-memory instance sent to the server is
                    // filtered.
                    if (InputData.StartupInstance.JobDetails.IsCompleted)
                    {
                        deletedDocsCount = InputData.StartupInstance.Attachments.Where(x => x.Deleted).Count();
                        InputData.StartupInstance.Attachments = InputData.StartupInstance.Attachments.Where(x => !x.Deleted).ToList();
                    }

                    // ConfigureAwait(false) means the code after this await may not resume on the
                    // original synchronization context.
                    string res =
                        await _formService.Save(InputData.StartupInstance, InputData.SerialNumber, InputData.StartupInstance.JobDetails.IsSubmitted).ConfigureAwait(false);



                    if (res == "Upload Success")
                    {
                        try
                        {
                            // Documents are flagged for reload only when a completed job actually
                            // dropped deleted attachments. For example, 2 deleted attachments on a
                            // completed job sets the flag to true, and 0 sets it to false.
                            GlobalConstants.ShouldReloadDocuments = InputData.StartupInstance.JobDetails.IsCompleted && deletedDocsCount > 0;

                            // The backup attachment is uploaded only when it exists, is still
                            // local and is not marked deleted. A failure here is logged and shown,
                            // but the regular attachments are still attempted.
                            if (InputData.StartupInstance.BackupAttachment != null && InputData.StartupInstance.BackupAttachment.IsLocal && !InputData.StartupInstance.BackupAttachment.Deleted)
                            {
                                StartupAttachment attResult = await _formService.SaveAttach(InputData.SerialNumber,
                                                            InputData.StartupInstance.BackupAttachment);

                                // A null upload result clears the stored file name.
                                InputData.StartupInstance.BackupAttachment.FileName = attResult?.FileName;
                            }
                        }
                         catch (Exception ex)
                        {
                            LogError(this, ex);
                            await ShowAlert(ex.Message, "Ok", "Confirm");

                        }

                        // Each attachment is tried on its own, so one failed upload is logged and
                        // does not stop the rest.
                        foreach (var attach in InputData.StartupInstance.Attachments)
                        {
                            try
                            {
                                
                                #region new logic of attachment

                                if (attach.IsLocal && !attach.Deleted)
                                {                                    
                                    StartupAttachment attResult = await _formService.SaveAttach(InputData.SerialNumber,
                                                                 attach);

                                    attach.FileName = attResult?.FileName;
                                }
                                #endregion

                            }
                            catch (Exception ex)
                            {
                                LogError(this, ex);

                            }
                        }


                        LogInfo(this, $"Saved Startup Data for [{InputData.SerialNumber}] ");


                        return true;
                    }

                    LogInfo(this, $"Failed to Save Startup Data for [{InputData.SerialNumber}] ");
                    return false;

                }

            }
            catch (Exception ex)
            {
                LogError(this, ex);
                await ShowAlert($"Failed to Upload, [{ex.Message}]", "Ok", "Confirm");
                return false;
            }

        }



    }
}
