/*
 * Drives the startup sheet of one unit end to end through the app's pages and view models: job
 * site details, question categories, attachments, and the submitted form's PDF. Each test runs
 * inside AppRun.RunAsync and reaches the job site through OpenJobSiteAsync. Most tests then
 * continue through FillJobSiteAndSaveAsync, so their later steps rely on the job site having been
 * saved. AnswerAllAndOpenAttachmentsAsync expects the category list page to be current, which is
 * the page the save leads to. Results are checked on screen (messages shown, current page,
 * rendered question templates) and in the files the save writes under run.Store.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.JobSite;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates;
using Navigator.Launcher;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// The startup sheet of the premier unit W2K1234567, from the launcher, signed in,
    /// against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class StartupSheetTest
    {
        /// <summary>
        /// Every test opens this unit. The stored form, the attachment folder and the expected PDF
        /// name are all built from this serial.
        /// </summary>
        const string Serial = "W2K1234567";

        /// <summary>
        /// From Home: Unit Information > serial > Startup Sheets tile > sign in, to the job site.
        /// </summary>
        static async Task OpenJobSiteAsync(AppRun run)
        {
            // OpenStartupSheetsAsync starts from the unit's home, which OpenUnitAsync reaches
            // first.
            await run.OpenUnitAsync(Serial);
            await OpenStartupSheetsAsync(run);
        }

        /// <summary>
        /// From the unit's home: Startup Sheets tile > sign in, to the job site.
        /// </summary>
        static async Task OpenStartupSheetsAsync(AppRun run)
        {
            // The tile list may fill after the page appears, so the test waits for the Startup
            // Sheets tile before selecting it. First would throw on a list that lacks the tile.
            await run.Until(() => run.Vm<ProductHomeViewModel>().MenuList.Any(t => t.Title == AppResources.ProductHome_StartupSheets));
            await run.Main(() =>
            {
                var vm = run.Vm<ProductHomeViewModel>();
                // Setting SelectedItem on the view model is how the tile is chosen here, without a
                // tap on the screen.
                vm.SelectedItem = vm.MenuList.First(t => t.Title == AppResources.ProductHome_StartupSheets);
            });
            // Sign-in is answered only after the tile is chosen. The job site is awaited
            // afterwards.
            await run.SignInAsync();
            // Waiting for the page type alone is not enough, because the tests read the template
            // from InputData.StartupInstance. The wait also requires that instance to be loaded.
            await run.Until(() => run.Host.CurrentPage is JobSitePage && run.Vm<StartupJobSiteViewModel>().InputData?.StartupInstance != null);
        }

        /// <summary>
        /// Fills every job site field with entries taken from the view model's own lists, then runs
        /// the command that validates, saves and moves on. It returns only once
        /// StartupCategoryListPage is current, which the callers and the stored file depend on.
        /// Each First throws if its list lacks the entry.
        /// </summary>
        static async Task FillJobSiteAndSaveAsync(AppRun run)
        {
            await run.Main(() =>
            {
                var vm = run.Vm<StartupJobSiteViewModel>();
                vm.SelectedProjectType = vm.ProjectTypeModelList.First(p => p.DisplayText == "Warehouse");
                vm.SiteContactName = "Dana Site";
                vm.TechnicianName = "Lee Tech";
                vm.CertificateNumber = "CERT-778";
                vm.JobName = "Harbor DC roof";
                // The country is set before the state, because the first test shows that a country
                // change clears the state.
                vm.SelectedCountry = vm.CountryModelList.First(c => c.DisplayText == "United States");
                vm.Address = "1200 Dock Street";
                vm.City = "Milwaukee";
                vm.SelectedStateOrTerritory = vm.StateModelList.First(s => s.DisplayText == "Wisconsin");
                vm.PostalCode = "53202";
                // With any field invalid, this command shows a message and stays on the job site
                // instead of moving on, as the first test checks field by field.
                vm.StartupCategoriesCommand.Execute(null);
            });
            await run.Until(() => run.Host.CurrentPage is StartupCategoryListPage);
        }

        /// <summary>
        /// Path of the form JSON that the save writes for this serial, for example
        /// &lt;Store&gt;/backend/startupforms/W2K1234567.json. The tests read this file to prove
        /// what was stored.
        /// </summary>
        static string StoredForm(AppRun run) => Path.Combine(run.Store, "backend", "startupforms", Serial + ".json");

        [Fact]
        public Task JobSiteLoadsTheTemplateRequiresEachFieldAndSaveStoresPostsAndMovesOn() => AppRun.RunAsync(async run =>
        {
            await OpenJobSiteAsync(run);
            // Category names come from the loaded template. Equal checks both the names and their
            // order.
            var categories = await run.Main(() => run.Vm<StartupJobSiteViewModel>().InputData.StartupInstance.Categories.Select(c => c.Name).ToList());
            Assert.Equal(new[] { "Pre-Start Checks", "Electrical", "Airflow", "Final" }, categories);

            // With nothing filled in, validation stops at the first invalid field, the project
            // type.
            await run.Main(() => run.Vm<StartupJobSiteViewModel>().StartupCategoriesCommand.Execute(null));
            await run.Until(() => run.Shown("Please select a valid Project Type"));
            await run.Main(() =>
            {
                var vm = run.Vm<StartupJobSiteViewModel>();
                // Any project type is enough to move validation on to the next field, the site
                // contact. The page still stays on JobSitePage.
                vm.SelectedProjectType = vm.ProjectTypeModelList[0];
                vm.StartupCategoriesCommand.Execute(null);
            });
            await run.Until(() => run.Shown("Please enter a valid Site Contact"));
            Assert.IsType<JobSitePage>(run.Host.CurrentPage);

            await FillJobSiteAndSaveAsync(run);
            // The certificate number is distinctive enough to show that the filled values reached
            // the saved file.
            Assert.True(File.Exists(StoredForm(run)));
            Assert.Contains("CERT-778", File.ReadAllText(StoredForm(run)));

            // Signed out, the save says so.
            await run.Host.PressBackAsync();
            await run.Until(() => run.Host.CurrentPage is JobSitePage);
            // Yes is answered ahead of LoginCommand. Here the command signs the user out, as the
            // wait on IsLoggedIn confirms.
            HostScreen.Answer(true);
            await run.Main(() => run.Vm<StartupJobSiteViewModel>().LoginCommand.Execute(null));
            await run.Until(() => !run.Vm<StartupJobSiteViewModel>().Currentsession.IsLoggedIn);
            // Saving while signed out shows the login message. The wait that follows shows the app
            // still reaches the category list afterwards.
            await run.Main(() => run.Vm<StartupJobSiteViewModel>().StartupCategoriesCommand.Execute(null));
            await run.Until(() => run.Shown("Please Login to Save Startup Form"));

            // Opened again, the saved form keeps its state until its country changes.
            await run.Until(() => run.Host.CurrentPage is StartupCategoryListPage);
            // Two backs lead from the category list to the job site, then to the unit home. The
            // home is recognised by its view model rather than by page type.
            await run.Host.PressBackAsync();
            await run.Until(() => run.Host.CurrentPage is JobSitePage);
            await run.Host.PressBackAsync();
            await run.Until(() => run.Host.CurrentPage.BindingContext is ProductHomeViewModel);
            // Reopening goes through the tile and sign-in again, so the saved form is read back
            // into the job site.
            await OpenStartupSheetsAsync(run);
            // The stored state name reappearing shows the form was loaded from what was saved, not
            // started blank.
            await run.Until(() => run.Vm<StartupJobSiteViewModel>().StateOrTerritory == "Wisconsin");
            await run.Main(() =>
            {
                var vm = run.Vm<StartupJobSiteViewModel>();
                // Changing the country clears the state even on a loaded form, as the Null check
                // below confirms.
                vm.SelectedCountry = vm.CountryModelList.First(c => c.DisplayText == "Canada");
            });
            Assert.Null(await run.Main(() => run.Vm<StartupJobSiteViewModel>().StateOrTerritory));
        });

        [Fact]
        public Task QuestionsRenderTakeAnswersHardStopValidateAndOpenCharts() => AppRun.RunAsync(async run =>
        {
            await OpenJobSiteAsync(run);
            await FillJobSiteAndSaveAsync(run);
            // FillJobSiteAndSaveAsync already waited for this page, so the cast holds.
            var page = (StartupCategoryListPage)run.Host.CurrentPage;
            var vm = run.Vm<StartupCategoryListViewModel>();
            // rendered gives the template types of the views in QuestionCollectionView, in order.
            // Comparing these types is how the test sees which kinds of question are shown.
            Func<Type[]> rendered = () => ((StackLayout)page.FindByName("QuestionCollectionView")).Children.Select(c => c.GetType()).ToArray();
            // q looks up a question in vm.Items by the start of its text. First throws when no
            // question matches.
            Func<string, StartupAnswerModel> q = text => vm.Items.First(i => i.QuestionText.StartsWith(text));

            // Pre-Start: confirmation, yes/no, text, display with a chart (the hard stop is hidden).
            await run.Until(() => rendered().Length == 4);
            // Only four templates appear here because the hard stop question is not rendered until
            // a No answer, as the next steps show.
            Assert.Equal(new[] { typeof(ConfirmationQuestionDisplayTemplate), typeof(YesNoQuestionTemplate), typeof(TextQuestionTemplate), typeof(DisplayQuestionDisplayTemplate) }, await run.Main(rendered));

            // Moving on unanswered: the first required question is named.
            await run.Main(() => vm.CategoryIndexChanged(1));
            await run.Until(() => run.Shown("[Unit is level and the curb gasket is in place] is Required"));
            await run.Main(() => vm.CategoryIndexChanged(0));
            // Returning to 0 and waiting for its four templates ensures the page is rebuilt before
            // answers are set.
            await run.Until(() => vm.SelectedItem.Name == "Pre-Start Checks" && rendered().Length == 4);

            // A "No" shows the hard stop, which disables the questions after it; "Yes" hides it.
            await run.Main(() =>
            {
                q("Unit is level").Answer.BoolVal = true;
                q("Are all shipping brackets removed").Answer.BoolVal = false;
            });
            // The No answer adds the hard stop as a fifth view and disables the questions that
            // follow it.
            await run.Until(() => rendered().Length == 5 && !q("Filter size").IsEnabled && !q("Check the installation").IsEnabled);
            // While the No stands, the category is marked HardStop and Next stays disabled.
            Assert.Equal(StartupCategoryStatus.HardStop, vm.SelectedItem.Status);
            Assert.False(vm.IsNextEnabled);
            await run.Main(() => q("Are all shipping brackets removed").Answer.BoolVal = true);
            // Answering Yes removes the hard stop and re-enables both the later questions and
            // Next.
            await run.Until(() => rendered().Length == 4 && q("Filter size").IsEnabled && vm.IsNextEnabled);

            // The chart of a display question opens through the document loader.
            await run.Main(() => vm.ChartPreviewCommand.Execute(q("Check the installation")));
            await run.Until(() => run.Host.CurrentPage is DocumentViewerPage);
            // The viewer's back arrow is found among its Buttons by its icon text. It is clicked
            // through IButtonController.SendClicked, the same path a tap takes.
            await run.Main(() => ((IButtonController)Descendants<Button>(run.Host.CurrentPage).First(b => b.Text == FontAwesomeIcon.ArrowLeft)).SendClicked());
            await run.Until(() => run.Host.CurrentPage is StartupCategoryListPage);
            // Shown again after the viewer's back arrow, the page still follows the answers.
            await run.Main(() => q("Are all shipping brackets removed").Answer.BoolVal = false);
            await run.Until(() => rendered().Length == 5 && vm.SelectedItem.Status == StartupCategoryStatus.HardStop);
            // The answer is set back to Yes so the category can be left for Electrical.
            await run.Main(() => q("Are all shipping brackets removed").Answer.BoolVal = true);

            await run.Main(() => vm.CategoryIndexChanged(1));
            await run.Until(() => vm.SelectedItem.Name == "Electrical" && rendered().Length == 3);
            Assert.Equal(new[] { typeof(TextQuestionTemplate), typeof(TextQuestionTemplate), typeof(PickerSelectionQuestionDisplayTemplate) }, await run.Main(rendered));
            await run.Main(() =>
            {
                q("Supply voltage").Answer.StringVal = "460";
                q("Compressor 1 current draw").Answer.StringVal = "12.5";
                // ShowPickListCommand opens SinglePickListPage as a popup. The choice is made by
                // setting the popup's view model SelectedItem.
                vm.ShowPickListCommand.Execute(q("Phase rotation"));
            });
            await run.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is SinglePickListPage);
            await run.Main(() => ((SinglePickListViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).SelectedItem = "Reversed");
            // Choosing closes the popup and writes the choice into the answer's StringVal.
            await run.Until(() => !PopupNavigation.Instance.PopupStack.OfType<SinglePickListPage>().Any() && q("Phase rotation").Answer.StringVal == "Reversed");

            await run.Main(() => vm.CategoryIndexChanged(2));
            await run.Until(() => vm.SelectedItem.Name == "Airflow" && rendered().Length == 4);
            Assert.Equal(new[] { typeof(DisplayQuestionDisplayTemplate), typeof(RangeConfirmationQuestionDisplayTemplate), typeof(DisplayQuestionDisplayTemplate), typeof(FormulaQuestionDisplayTemplate) }, await run.Main(rendered));
            // The test never enters this answer. Its 2.5 is a value the form produced after 12.5
            // was entered in Electrical.
            Assert.Equal("2.5", await run.Main(() => q("Compressor 1 current draw above").Answer.StringVal));
            // A question with a video opens VideoPage as a popup rather than the document viewer.
            // Back closes it and leaves the popup stack empty.
            await run.Main(() => vm.ChartPreviewCommand.Execute(q("Watch the fan setup video")));
            await run.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is VideoPage);
            await run.Host.PressBackAsync();
            await run.Until(() => PopupNavigation.Instance.PopupStack.Count == 0);

            await run.Main(() => vm.CategoryIndexChanged(3));
            // Final is the last category, so IsLastStep becomes true.
            await run.Until(() => vm.SelectedItem.Name == "Final" && vm.IsLastStep);
            Assert.Equal(new[] { typeof(NoteQuestionTemplate) }, await run.Main(rendered));
            // IsNextReady is awaited before reading the file. The stored form then holds the
            // Reversed phase rotation as a quoted JSON string.
            await run.Until(() => vm.IsNextReady());
            Assert.Contains("\"Reversed\"", File.ReadAllText(StoredForm(run)));
        });

        [Fact]
        public Task AttachmentsAttachDeleteAndSubmitWithTheBackupFile() => AppRun.RunAsync(async run =>
        {
            await OpenJobSiteAsync(run);
            await FillJobSiteAndSaveAsync(run);
            await AnswerAllAndOpenAttachmentsAsync(run);
            var vm = run.Vm<StartupAttachmentListViewModel>();

            // Next is refused with a message while no backup file is attached.
            await run.Main(() => vm.NextCommand.Execute(null));
            await run.Until(() => run.Shown("Backup File is required"));

            // Both the picked file and the select-file answer are set before AttachCommand runs,
            // which then reads them.
            PickedFile(run, "backup.csv");
            HostScreen.Answer(AppResources.selectFile);
            await run.Main(() => vm.AttachCommand.Execute(AttachmentTypes.Backup));
            await run.Until(() => vm.BackupAttachment?.Name == "backup.csv");
            PickedFile(run, "photo.png");
            HostScreen.Answer(AppResources.selectFile);
            // Supporting files go into Attachments, separate from the single BackupAttachment.
            await run.Main(() => vm.AttachCommand.Execute(AttachmentTypes.Supporting));
            await run.Until(() => vm.Attachments.Count == 1);
            // Deleting removes the item at once, so no wait is needed before Assert.Empty.
            await run.Main(() => vm.DeleteCommand.Execute(vm.Attachments[0]));
            Assert.Empty(vm.Attachments);
            PickedFile(run, "site.png");
            HostScreen.Answer(AppResources.selectFile);
            await run.Main(() => vm.AttachCommand.Execute(AttachmentTypes.Supporting));
            await run.Until(() => vm.Attachments.Count == 1);

            // With the backup attached, Next submits the form and returns to the unit home.
            await run.Main(() => { vm.Comments = "All good"; vm.NextCommand.Execute(null); });
            await run.Until(() => run.Host.CurrentPage is ProductHomePage);
            var form = File.ReadAllText(StoredForm(run));
            // Spaces are removed so the check holds whether or not the JSON is indented.
            Assert.Contains("\"IsSubmitted\":true", form.Replace(" ", string.Empty));
            // Stored attachments are named with a prefix, an underscore and the picked file name.
            // The deleted photo.png is absent, while the backup and site.png are present.
            var stored = Directory.GetFiles(Path.Combine(run.Store, "backend", "attachments", Serial)).Select(Path.GetFileName).ToList();
            Assert.Contains(stored, f => f.EndsWith("_backup.csv"));
            Assert.Contains(stored, f => f.EndsWith("_site.png"));
            Assert.DoesNotContain(stored, f => f.EndsWith("_photo.png"));
        });

        [Fact]
        public Task SubmittedFormDownloadOpensTheCertificatePdf() => AppRun.RunAsync(async run =>
        {
            await OpenJobSiteAsync(run);
            await FillJobSiteAndSaveAsync(run);
            await AnswerAllAndOpenAttachmentsAsync(run);
            var vm = run.Vm<StartupAttachmentListViewModel>();
            PickedFile(run, "backup.csv");
            HostScreen.Answer(AppResources.selectFile);
            await run.Main(() => vm.AttachCommand.Execute(AttachmentTypes.Backup));
            await run.Until(() => vm.BackupAttachment != null);
            await run.Main(() => vm.NextCommand.Execute(null));
            await run.Until(() => run.Host.CurrentPage is ProductHomePage);

            await run.Main(() =>
            {
                var home = run.Vm<ProductHomeViewModel>();
                // Choosing the tile again, without another sign-in, opens the job site of the
                // submitted form.
                home.SelectedItem = home.MenuList.First(t => t.Title == AppResources.ProductHome_StartupSheets);
            });
            await run.Until(() => run.Host.CurrentPage is JobSitePage && run.Vm<StartupJobSiteViewModel>().IsSubmitted);
            // DeviceHandoff is cleared so the wait below sees only requests made by this download.
            DeviceHandoff.Clear();
            await run.Main(() => run.Vm<StartupJobSiteViewModel>().StartupPDFDownloadCommand.Execute(null));
            // The download ends in a launcher request for a file named after the serial with the
            // .pdf extension.
            await run.Until(() => DeviceHandoff.Requests.Any(r => r.StartsWith("Launcher: ") && r.EndsWith(Serial + ".pdf")));
            // The path is the request text after the "Launcher: " prefix. The file must begin with
            // the PDF header.
            var pdf = DeviceHandoff.Requests.First(r => r.EndsWith(Serial + ".pdf")).Substring("Launcher: ".Length);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
        });

        /// <summary>
        /// Answers every question in every category so validation passes: YesNo and Confirmation
        /// with true, pick lists with their first option, and other required questions with the
        /// text 460. It then clicks Next through the categories and on to the attachments. It
        /// expects the category list page to be current at step 0.
        /// </summary>
        static async Task AnswerAllAndOpenAttachmentsAsync(AppRun run)
        {
            var vm = run.Vm<StartupCategoryListViewModel>();
            await run.Main(() =>
            {
                foreach (var q in vm.InputData.StartupInstance.Categories.SelectMany(c => c.Questions))
                {
                    if (q.AnswerType == JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates.AnswerType.YesNo || q.AnswerType == JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates.AnswerType.Confirmation)
                        q.Answer.BoolVal = true;
                    else if (q.PickListOptions?.Count > 0)
                        q.PicklistSelectedIndex = 0;
                    else if (q.AnswerRequired)
                        q.Answer.StringVal = "460";
                }
            });
            // The page's Next button steps through the categories, then leads to the attachments.
            var next = await run.Main(() => Descendants<Button>(run.Host.CurrentPage).Single(b => b.Text == AppResources.Global_Next));
            // Three clicks move through the four categories. After each click the test waits for
            // CurrentStep to match, so the next click never runs ahead of the page. The variable i
            // holds a copy of step for the lambda.
            for (var step = 1; step < 4; step++)
            {
                var i = step;
                await run.Main(() => ((IButtonController)next).SendClicked());
                await run.Until(() => vm.CurrentStep == i);
            }
            // On the last category, Next is clicked only once IsNextReady holds, and it then leads
            // to AttachmentListPage.
            await run.Until(() => vm.IsNextReady());
            await run.Main(() => ((IButtonController)next).SendClicked());
            await run.Until(() => run.Host.CurrentPage is AttachmentListPage);
        }

        /// <summary>
        /// Writes a small file under run.Store/picked and hands its path to FilePicker.Pick, ahead
        /// of the AttachCommand that uses it. The folder is created first because WriteAllText does
        /// not create folders.
        /// </summary>
        static string PickedFile(AppRun run, string name)
        {
            var path = Path.Combine(run.Store, "picked", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "file " + name);
            FilePicker.Pick(path);
            return path;
        }
    }
}
