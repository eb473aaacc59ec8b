/*
 * Shows the questions of one startup category as a list that follows the category's visibility
 * rules and lets the user open chart documents, pick list options and save. OnInitialized takes
 * the shared input data and the category, marks the category visited and fills Items through
 * ShowHideQuestionsBasedOnOtherAnswers. While the screen is shown, each
 * StartupQuestionAnsweredMessage runs that pass again, so answers given elsewhere can add or
 * remove questions. OnShowScreen subscribes and OnHideScreen unsubscribes, so the two must stay
 * paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using PubSub;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    public class StartupCategoryQuestionsListViewModel : StartupBaseViewModel, ISelfRegistration
    {
        /// <summary>
        /// Document previewer used by both chart commands.
        /// </summary>
        private IDocumentLoader _docPreviewer;
        public bool IsListRefreshing { get; set; }
        /// <summary>
        /// Holds only the currently visible questions, kept in the same order as
        /// Category.Questions.
        /// </summary>
        public ObservableCollection<StartupAnswerModel> Items { get; set; }
        public StartupInputDataForVM InputData { get; set; }
        private StartupAnswerModel _selectedItem;
        public StartupCategory Category { get; private set; }
        public bool HasNoQuestions { get; private set; }


        public StartupCategoryQuestionsListViewModel(IStartupFormData dataStore,
            IStartupFormService formService,
            IDocumentLoader docPreview,
            IBaseViewModelArgs args) : base(dataStore, formService, args)
        {
            this.Items = new ObservableCollection<StartupAnswerModel>();
            this._docPreviewer = docPreview;
        }

        public StartupAnswerModel SelectedItem
        {
            get => this._selectedItem;
            set
            {
                this._selectedItem = value;
                // A File answer stays as assigned; for null or any other answer type the field and
                // null are handed to RaiseAndSetIfChanged.
                if (value == null || _selectedItem.AnswerType != Navigator.Core.Models.Startup.Templates.AnswerType.File)
                    this.RaiseAndSetIfChanged(ref this._selectedItem, null);
            }
        }
        private ICommand _saveCommand;
        /// <summary>
        /// The form is saved when validation passes, and the screen left only when the save succeeds.
        /// </summary>
        public ICommand SaveCommand => this._saveCommand ?? (this._saveCommand = new Command(async () =>
                                       {
                                           if (await OnValidation())
                                           {
                                               if (await SaveStartupData(InputData))
                                                   await NavigateBack();
                                           }
                                       }));


        private ICommand _chartPreviewCommand;
        public ICommand ChartPreviewCommand => this._chartPreviewCommand ?? (this._chartPreviewCommand = new Command(
                    async x =>
                    {
                        try
                        {
                            // Disposing the wait handler at the end of the using block happens
                            // even when the preview throws.
                            using (var waitHandler = new WaitMessageHandler(this, AppResources.Global_PleaseWait, null, null)) // "initiate try-finally block
                            {
                                StartupAnswerModel model = (StartupAnswerModel)x;
                                // The whole link becomes the Uri and its last path segment the
                                // file name; an invalid link throws and is reported through the
                                // catch below.
                                await this._docPreviewer.PreviewDocument(new Uri(model.ChartLink),
                                    System.IO.Path.GetFileName(model.ChartLink));
                            }// "close try-finally block
                        }
                        catch (Exception ex)
                        {
                            await ShowAlert(ex.Message);

                            this.LogError(this, ex);
                        }
                    }));


        private ICommand _chartGuidePreviewCommand;
        public ICommand ChartGuidePreviewCommand => this._chartGuidePreviewCommand ?? (this._chartGuidePreviewCommand = new Command(
                    async x =>
                    {
                        try
                        {
                            using (var waitHandler = new WaitMessageHandler(this, AppResources.Global_PleaseWait, null, null)) // "initiate try-finally block
                            {
                                StartupAnswerModel model = (StartupAnswerModel)x;
                                // Same flow as ChartPreviewCommand, but it opens the ChartGuide
                                // link instead of ChartLink.
                                await this._docPreviewer.PreviewDocument(new Uri(model.ChartGuide), System.IO.Path.GetFileName(model.ChartGuide));
                            }// "close try-finally block
                        }
                        catch (Exception ex)
                        {
                            await ShowAlert(ex.Message);
                            this.LogError(this, ex);
                        }
                    }));

        private ICommand _showPickListCommand;
        public ICommand ShowPickListCommand => this._showPickListCommand ?? (_showPickListCommand = new Command(
                    async q =>
                    {
                        StartupAnswerModel selQuestion = (StartupAnswerModel)q;
                        // The options are wrapped so the popup can report which string was chosen.
                        ObservableSelectedItemCollection<string, string> collection = new ObservableSelectedItemCollection<string, string>(selQuestion.PickListOptions);

                        // The popup opens with the question's current index preselected.
                        var vm = await this.ShowPopup<SinglePickListViewModel>(AppResources.SelectAnOptionText, collection, false, selQuestion.PicklistSelectedIndex);
                        vm.OnPopupClose = () =>
                        {
                            // The chosen string is mapped back to its index in PickListOptions,
                            // which is what the question stores.
                            selQuestion.PicklistSelectedIndex = selQuestion.PickListOptions.IndexOf(collection.SelectedItem);
                            // Clearing the callback makes it run once per popup.
                            vm.OnPopupClose = null;
                        };
                    }));

        public override async Task OnInitialized(params object[] args)
        {
            try
            {
                // Expects the input data at args[0] and the category at args[1]; a wrong type or a
                // short array lands in the catch, and base initialization still runs afterwards.
                InputData = (StartupInputDataForVM)args[0];
                Category = (StartupCategory)args[1];
                Category.IsVisited = true;
                ShowHideQuestionsBasedOnOtherAnswers();
                RaisePropertyChanged("");
            }
            catch (Exception ex)
            {
                await ShowAlert(ex.Message);

                this.LogError(this, ex);
            }
            await base.OnInitialized(args);
        }

        public override Task OnShowScreen()
        {
            // Each answered question can change other questions' visibility, so the list is
            // rebuilt on every message.
            PubSub.Hub.Default.Subscribe<StartupQuestionAnsweredMessage>((msg) =>
            {
                ShowHideQuestionsBasedOnOtherAnswers();
            });
            return base.OnShowScreen();
        }

        public override Task OnHideScreen()
        {
            Hub.Default.Unsubscribe<StartupQuestionAnsweredMessage>();
            return base.OnHideScreen();
        }

        void ShowHideQuestionsBasedOnOtherAnswers()
        {
            // shown counts visible questions seen so far and is the insert position; hardstop
            // turns true after the first visible hard-stop question.
            int shown = 0;
            bool hardstop = false;
            foreach (var item in Category.Questions)
            {
                // A question with no visibility expression is always shown.
                if (item.VisibilityExpression == null || item.VisibilityExpression.Evaluate(InputData))
                {
                    // The hard-stop question itself stays enabled because hardstop is updated only
                    // after this line; every visible question after it is disabled.
                    item.IsEnabled = !hardstop;
                    if (!Items.Contains(item))
                    {
                        // Inserting at shown keeps Items in the same order as Category.Questions,
                        // since shown counts only visible questions so far. When shown is past the
                        // end, the item is appended instead.
                        if (shown >= Items.Count)
                        {
                            Items.Add(item);
                        }
                        else //add data to list in same order as in category questions
                        {
                            // Example: questions A, B, C with B hidden give Items A, C; when B
                            // becomes visible, A sets shown to 1 and B is inserted at 1, giving A,
                            // B, C.
                            Items.Insert(shown, item);
                        }
                    }
                    hardstop = hardstop || item.IsHardStop;
                    shown++;
                }
                else if (Items.Contains(item))
                {
                    Items.Remove(item);
                    // A question that becomes hidden loses its answer, and a null Answer is
                    // skipped.
                    item.Answer?.ResetAnswer();
                }
                // Rules are validated for every question in the category, visible or not.
                item.ValidateRules();
            }

            var count = Items.Count(x => x.IsVisible);
            if (count == 1)
            {
                // When the only visible item is this reference text, the list is cleared and
                // treated as having no questions.
                if (Items.Any(x => x.QuestionText.StartsWith("(Startup documents are used for reference")))
                {
                    Items.Clear();
                    HasNoQuestions = true;
                }
            }

            if (count == 0)
            {
                HasNoQuestions = true;
            }
        }
    }
}
