/*
 * Drives a step-by-step startup form, one category per step, showing only the questions whose
 * visibility rules currently pass. OnInitialized must run first: it takes the input data from
 * args[0], fills the step titles and selects the first category. Moving forward through
 * CategoryIndexChanged validates and saves before switching, while moving back does not. While the
 * screen is shown, every answered-question message on the hub recomputes category statuses and
 * question visibility. The view is told about step validity and item changes through the
 * StepValidAction and ItemsUpdatedAction callbacks.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using PubSub;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    
    public class StartupCategoryListViewModel : StartupBaseViewModel, ISelfRegistration
    {
        #region Lifecycle Methods
        public StartupCategoryListViewModel(IStartupFormData dataStore,
            IStartupFormService formService,
            IBaseViewModelArgs args,
            IDocumentLoader docPreview) : base(dataStore, formService, args)
        {
            Items = new ObservableCollection<StartupAnswerModel>();
            StepTitles = new ObservableCollection<string>();
            _docPreview = docPreview;
            IsNextEnabled = true;
            // The picklist command opens a single-choice popup for the tapped answer model.
            ShowPickListCommand = new AsyncCommand<StartupAnswerModel>(async (para) => { await ExecuteShowPopupAsync(para); }, (para) => CanExecuteSubmit());
        }

        public override async Task OnInitialized(params object[] args)
        {
            LogInfo(this, $"Startup sheet page initialized");
            // A first argument of any other type fails here with a cast exception.
            InputData = (StartupInputDataForVM)args[0];          
            LogInfo(this, $"Serial Number : {InputData?.SerialNumber} | Model Number : {InputData?.FullModelNumber}");
          
            List<string> data = InputData.StartupInstance.Categories.Select(x => x.Name).ToList();
            StepTitles.Clear();
            data?.ForEach(x => StepTitles.Add(x));
            updateCategoryStatus();
            // Selects the first category and marks it visited. With no categories, SelectedItem is
            // null and the next line throws.
            SelectedItem = InputData.StartupInstance.Categories.FirstOrDefault();
            SelectedItem.IsVisited = true;
            // Items starts empty, so this fills it with the first category's visible questions in
            // template order.
            ShowHideQuestionsBasedOnOtherAnswers();
            await base.OnInitialized(args);
        }
        #endregion

       

       

        #region Properties
        /// <summary>
        /// Index of the active category in StepTitles. It starts at 0 and changes only in
        /// CategoryIndexChanged.
        /// </summary>
        public int CurrentStep { get; private set; }

        public StartupInputDataForVM InputData { get; set; }

        #region PickList Data

        public IAsyncCommand<StartupAnswerModel> ShowPickListCommand { get; private set; }

        private async Task ExecuteShowPopupAsync(StartupAnswerModel startupAnswerModel)
        {
            try
            {
                // IsBusy covers only the time to open the popup, because the selection is written
                // later by the close callback.
                IsBusy = true;
                ObservableSelectedItemCollection<string, string> options = new ObservableSelectedItemCollection<string, string>(startupAnswerModel.PickListOptions);
                var vm = await ShowPopup<SinglePickListViewModel>(AppResources.SelectAnOptionText, options, false, startupAnswerModel.PicklistSelectedIndex);


                vm.OnPopupClose = () =>
                {
                    // Writes back the index of the chosen option, or -1 when the selected item is
                    // not in PickListOptions. Clearing the callback makes it run once per opening.
                    startupAnswerModel.PicklistSelectedIndex = startupAnswerModel.PickListOptions.IndexOf(options.SelectedItem);
                    vm.OnPopupClose = null;
                };
            }
            finally
            {
                IsBusy = false;
            }
           
        }
        #endregion


        /*
         *   Navigating to StartupAttachmentListViewModel page
         */
        public ICommand StartupAttachmentsCommand => _startupAttachmentsCommand ??
        (_startupAttachmentsCommand = new Command(async () =>
        {
            // When any category is not completed, the command does nothing, with no message.
            if (InputData.StartupInstance.Categories.All(x => x.Status == StartupCategoryStatus.Completed))
            {
                await NavigateTo<StartupAttachmentListViewModel>(InputData);
            }
        }));

        ICommand _startupAttachmentsCommand;

        public ObservableCollection<string> StepTitles { get; set; }


        /// <summary>
        /// With no steps, this compares against -1 and is false for the initial step 0.
        /// </summary>
        public bool IsLastStep => CurrentStep == StepTitles.Count - 1;

        IDocumentLoader _docPreview;

        public ICommand StepperSelectionCommand { get; set; }

        public ICommand ChartPreviewCommand =>
          _chartPreviewCommand ??
          (_chartPreviewCommand = new Command(async (x) =>
          {
              try
              {
                  using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
                  {
                      StartupAnswerModel n = (StartupAnswerModel)x;
                      // Set before opening the document, so the next OnValidation call succeeds
                      // once without checking answers.
                      isNavigateToDocs = true;

                      // Video charts open in a popup and return early. Leaving the using block
                      // still disposes the wait message.
                      if(n.Chart == ChartTypes.Video)
                      {
                            //Open Stream Video
                            await ShowPopup<VideoPageViewModel>(n.ChartLink);
                            return;
                      }

                      // A link that is not an absolute URI makes the Uri constructor throw, and
                      // the catch below shows that message.
                      await ExecuteDocumentViewer(new Uri(n.ChartLink), Path.GetFileName(n.ChartLink),false, false);
                  }

              }
              catch (Exception ex)
              {
                  await ShowAlert(ex.Message,"Ok","Confirm");
                  LogError(this, ex);
              }
          }));

        ICommand _chartPreviewCommand;

        
        public ICommand ChartGuidePreviewCommand =>
          _chartGuidePreviewCommand ??
          (_chartGuidePreviewCommand = new Command(async (x) =>
          {
              try
              {
                  StartupAnswerModel n = (StartupAnswerModel)x;
                  isNavigateToDocs = true;
                  // Same flow as the chart preview, using the guide link and without the video
                  // branch or wait message.
                  await ExecuteDocumentViewer(new Uri(n.ChartGuide), Path.GetFileName(n.ChartGuide),false, false);
              }
              catch (Exception ex)
              {
                  await ShowAlert(ex.Message, "Ok", "Confirm");
                  LogError(this, ex);
              }
          }));

        ICommand _chartGuidePreviewCommand;

        public ObservableCollection<StartupAnswerModel> Items { get; set; }

        /// <summary>
        /// True when the selected category shows nothing to answer. It is recomputed by
        /// ShowHideQuestionsBasedOnOtherAnswers.
        /// </summary>
        public bool HasNoQuestions { get; private set; }


        public StartupCategory SelectedItem
        {
            get => _selectedItem;
            set => RaiseAndSetIfChanged(ref _selectedItem, value);
        }


        StartupCategory _selectedItem;
        const int StepChangeDelayInMillis = 500;
        #endregion


        #region Save Methods
        /// <summary>
        /// Saves only when validation passes. Save returns no result, so callers cannot tell
        /// whether anything was saved.
        /// </summary>
        private async Task Save()
        {

            if (await OnValidation())
            {
                await SaveStartupData(InputData);
            }

        }
        #endregion

        #region Index Change Methods
        /// <summary>
        /// Called by the view with the requested step index. Moving to the same index does nothing.
        /// </summary>
        public async Task CategoryIndexChanged(int i)
        {
            if (i == CurrentStep)
            {
                return;
            }

            LogInfo(this, $"Current Category : {SelectedItem.Name}");
            using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
            {
                // Any move forward validates and saves the current step first. Moving back skips
                // both.
                if (i >= CurrentStep)
                {
                    await Save();
                }

                // The step index updates regardless of the save outcome.
                CurrentStep = i;

                // An out-of-range index gives null, which leaves the selected category and its
                // items unchanged.
                StartupCategory current = InputData.StartupInstance.Categories.ElementAtOrDefault(i);

                if (current != null)
                {
                    // Collection and property changes run on the main thread because bound views
                    // observe them.
                    await MainThread.InvokeOnMainThreadAsync(() => 
                    {
                        SelectedItem = current;                                              
                        LogInfo(this, $"Next Category : {SelectedItem.Name}");
                        SelectedItem.IsVisited = true;

                        //WORKAROUND for carousel view not displaying first item when InputData is data bound
                        Items.Clear();
                        current.Questions?.ForEach(x => Items.Add(x));
                        //--End of Workaround

                        ShowHideQuestionsBasedOnOtherAnswers();
                        updateCategoryStatus();
                        ItemsUpdatedAction?.Invoke();
                    });
                }
            }
        }
        #endregion

        #region Event Handling
        public override async Task OnShowScreen()
        {
            // Records one analytics event per screen show, with the UTC time, the serial number
            // and the platform.
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.StartupSheetStarted, new Dictionary<string, string> { { GlobalConstants.AnalyticsStringConstants.CurrentTimeInUTC, DateTime.UtcNow.ToString() },
            { GlobalConstants.AnalyticsStringConstants.SerialNo, InputData.SerialNumber }, { GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
            // Each answered question re-evaluates statuses and visibility, so answers can unlock
            // later categories or show and hide questions. The subscription is paired with the
            // unsubscribe in OnHideScreen.
            Hub.Default.Subscribe<StartupQuestionAnsweredMessage>((msg) =>
            {
                updateCategoryStatus();
                ShowHideQuestionsBasedOnOtherAnswers();
            });
            ShowHideQuestionsBasedOnOtherAnswers();
            await base.OnShowScreen();
        }

        public override async Task OnHideScreen()
        {
            Hub.Default.Unsubscribe<StartupQuestionAnsweredMessage>();
            await base.OnHideScreen();
        }

        #endregion
        /// <summary>
        /// Called from Save. It fails on the first enabled, unanswered question and shows an alert
        /// for it. Questions disabled after a hard stop do not block.
        /// </summary>
        public override async Task<bool> OnValidation()
        {
            if (isNavigateToDocs)
            {
                isNavigateToDocs = false;
                return true;
            }
            if (!await base.OnValidation())
            {
                return false;
            }

            foreach (var val in Items)
            {
                if (!val.IsAnswered && val.IsEnabled)
                {
                    await ShowAlert($"[{val.QuestionText}] is Required","Ok","Confirm");
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Passes each category's status down to the next one, so each category sees its
        /// predecessor's status. The first category sees Completed.
        /// </summary>
        private void updateCategoryStatus()
        {
            StartupCategory prev = null;            

            foreach (var cat in InputData.StartupInstance.Categories)
            {
                cat.PreviousCategoryStatus = prev?.Status ?? StartupCategoryStatus.Completed;
                prev = cat;
            }

            RaiseAllPropertiesChanged();            
            // A step counts as valid once its status is anything other than NotReady.
            StepValidAction?.Invoke(CurrentStep, SelectedItem.Status != StartupCategoryStatus.NotReady);
            IsNextEnabled = IsNextReady();

        }

        bool isNextEnabled;
        bool isNavigateToDocs;

        public bool IsNextEnabled
        {
            get=> isNextEnabled;
            set=> RaiseAndSetIfChanged(ref isNextEnabled, value);
        }

        public Action<int,bool> StepValidAction;

        public Action ItemsUpdatedAction;

        public void NavigateToAttachment()
        {
            // Runs without being awaited, so the caller returns before the save and navigation
            // finish. Navigation happens on the main thread after the save.
            Task.Run(async () =>
                       {
                           await Save();
                           await MainThread.InvokeOnMainThreadAsync(async () =>
                           {
                               return await NavigateTo<StartupAttachmentListViewModel>(InputData);
                           });
                       });
        }

        public bool CheckInternetAndProceed()
        {
            // Returns the result of the network check unchanged.
            if (!ShouldProceedOrNotifyIfNoNetwork())           
                return false;
            
            return true;
        }

        /// <summary>
        /// On the last step, moving on requires every category to be completed. Otherwise the next
        /// category must exist and not be NotReady.
        /// </summary>
        public bool IsNextReady()
        {
            if (IsLastStep)
            {
                return InputData.StartupInstance.Categories.All(x => x.Status == StartupCategoryStatus.Completed);
            }

            StartupCategory nextCategory = InputData.StartupInstance.Categories.ElementAtOrDefault(CurrentStep + 1);

            if (nextCategory != null && nextCategory.Status != StartupCategoryStatus.NotReady)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds Items for the selected category. Questions whose visibility expression is null
        /// or passes are enabled and inserted at their template position. The rest are removed and
        /// their answers reset.
        /// </summary>
        private void ShowHideQuestionsBasedOnOtherAnswers()
        {
            int shown = 0;
            bool isDisabled = false;

           
            
            foreach (var q in SelectedItem.Questions)
            {
               

                if (q.VisibilityExpression == null || q.VisibilityExpression.Evaluate(InputData))
                {
                    // Once a visible hard-stop question has been passed, every later visible
                    // question is disabled. For example, with visible q1, q2 (a hard stop) and q3,
                    // q1 and q2 stay enabled and q3 is disabled.
                    q.IsEnabled = !isDisabled;

                    if (!Items.Contains(q))
                    {
                        // shown counts the visible questions that precede this one. Inserting at
                        // that index restores the question to its template position. When the
                        // index is past the end, it is appended.
                        if (shown < Items.Count)
                        {
                            Items.Insert(shown, q);
                        }
                        else
                        {
                            Items.Add(q);
                        }
                       
                    }
                    isDisabled = isDisabled || q.IsHardStop;
                    shown++;

                }
                else
                {
                    if (Items.Contains(q))
                    {
                        Items.Remove(q);
                        // Hiding a question clears its answer, so it has to be answered again if
                        // it reappears.
                        q.Answer?.ResetAnswer();
                    }
                }

                // Rules are validated for every question in the category, whether visible or
                // hidden.
                q.ValidateRules();
            }

            int visibleCount = Items.Count(x => x.IsVisible);
            HasNoQuestions = false;
         
            // A step whose only visible item is the reference-documents notice is treated as
            // having no questions, and the list is emptied.
            if (visibleCount == 1 && Items.Any(x => x.QuestionText.StartsWith("(Startup documents are used for reference")))
            {
                Items.Clear();
                HasNoQuestions = true;
            }

            // HasNoQuestions is reset above on every pass and set to true here when nothing is visible.
            if (visibleCount == 0)
            {
                HasNoQuestions = true;
            }
           
        }

    }

       

}
