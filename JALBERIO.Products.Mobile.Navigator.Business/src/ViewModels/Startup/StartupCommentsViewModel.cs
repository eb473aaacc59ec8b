/*
 * Edits the comments of a startup instance and submits it. OnInitialized takes the shared input
 * data from args[0] and copies the stored comments into Comments; SubmitCommand writes them back,
 * marks the job submitted, saves, and on success returns to ProductHomeViewModel.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    public class StartupCommentsViewModel : StartupBaseViewModel, ISelfRegistration
    {
        public StartupInputDataForVM InputData { get; set; }

        public StartupCommentsViewModel(IStartupFormData dataStore, IBaseViewModelArgs args, IStartupFormService formService) : base(dataStore, formService, args)
        {
        }
        private ICommand _submitCommand;
        public ICommand SubmitCommand => this._submitCommand ?? (_submitCommand = new Command(
                    async () =>
                    {
                        // The wait message is disposed in the finally block, so it closes on
                        // success, failure or an early return.
                        var waitHandler = new WaitMessageHandler(this, "Please wait", null, null);
                        try
                        {
                            // This check runs before IsSubmitted is set below, so only a job that
                            // was already submitted gets a new revision date.
                            if (InputData.StartupInstance.JobDetails.IsSubmitted)
                            {
                                InputData.StartupInstance.JobDetails.RevisionDate = DateTime.UtcNow;
                            }

                            InputData.StartupInstance.Comments = Comments;

                            InputData.StartupInstance.JobDetails.IsSubmitted = true;
                            // Navigation happens only when the save reports success; otherwise the
                            // user stays on this screen.
                            if (await SaveStartupData(InputData))
                            {
                                await this.NavigateBackTo<ProductHomeViewModel>();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are shown to the user but not logged here.
                            await ShowAlert(ex.Message);
                        }
                        finally
                        {
                            waitHandler?.Dispose();
                        }
                    }));

        public string Comments 
        { get; set; }

        public override async Task OnInitialized(params object[] args)
        {
            InputData = (StartupInputDataForVM)args[0];
            // Starts the editor from the comments already stored on the instance.
            Comments = InputData.StartupInstance.Comments;
            RaisePropertyChanged("");
            await base.OnInitialized(args);
        }

    }
}
