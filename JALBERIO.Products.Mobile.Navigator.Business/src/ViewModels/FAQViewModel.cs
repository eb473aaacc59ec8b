/*
 * Builds a fixed FAQ catalogue of localized sections and questions when the view model is created
 * and keeps it as a master list. It exposes a filtered copy in FAQList for the view. Searching
 * goes through RefreshCommand, which debounces input: each call cancels the pending delay of the
 * previous call, and only a delay that runs to completion triggers Refresh. Refresh keeps the
 * sections with at least one question matching SearchText and assigns a new FAQList, whose setter
 * invokes UpdateViewAction so the view can redraw. OnShowScreen sends an analytics event each time
 * the screen is shown.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.FAQModel;
using Plugin.Fingerprint;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class FAQViewModel : BaseViewModelEx, ISelfRegistration
    {
        /// <summary>
        /// Master list of every section, filled once by CreateIndexCollection. Refresh only reads
        /// it and builds new collections from it, so no search narrows it for a later search.
        /// </summary>
        ObservableCollection<FAQIndexModel> duplicateList { get; set; }

        /// <summary>
        /// Set from outside after construction. It is null during CreateIndexCollection, so the
        /// first FAQList assignment notifies no view.
        /// </summary>
        public Action UpdateViewAction;

        /// <summary>
        /// Holds the source whose token guards the currently pending debounce delay.
        /// DelayedQueryForKeyboardTypingSearches replaces it on every call and cancels the one it
        /// replaces.
        /// </summary>
        private CancellationTokenSource throttleCts = new CancellationTokenSource();

        public ICommand ExpandCommand { get; private set; }

        /// <summary>
        /// Set to true in the constructor.
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// Despite the async signature there is no await, so the filter runs to completion
        /// synchronously on whatever context calls it. A section is kept whole: if one of its three
        /// questions matches, all three stay visible. A section with null Questions yields null
        /// from the ?. call, and null == true is false, so it is dropped. An empty SearchText
        /// matches every string, so every section with at least one question returns.
        /// </summary>
        private async Task Refresh()
        {

            var newList = duplicateList
                    .Where(
                        d =>
                        d.Questions?.Any(
                                        x => x.SearchString.Contains(SearchText, StringComparison.OrdinalIgnoreCase)) == true)
                    .ToObservable();

            // Assigning through the property rather than the field is what raises the change and
            // invokes UpdateViewAction.
            FAQList = newList;

        }

        private ObservableCollection<FAQIndexModel> fAQList;

        /// <summary>
        /// Every read of this property returns a new Command instance. They all funnel into the
        /// same throttleCts field, so debouncing still holds across them.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The awaited task only completes after the delay ends or is cancelled. A
                    // cancelled delay surfaces as an exception that is swallowed inside the called
                    // method, so the command never observes it.
                    await DelayedQueryForKeyboardTypingSearches().ConfigureAwait(false);
                    return;
                });
            }
        }
        public ObservableCollection<FAQIndexModel> FAQList
        {
            get => fAQList;
            // UpdateViewAction runs for every non-null assignment, whatever RaiseAndSetIfChanged
            // decides about equality. Assigning null notifies bindings but skips the action.
            set
            {
                RaiseAndSetIfChanged(ref fAQList, value);
                if (value != null)
                {
                    UpdateViewAction?.Invoke();
                }
            }
        }

        private string searchText;

        /// <summary>
        /// Setting this does not filter anything by itself. The list only changes once
        /// RefreshCommand is executed, and then only after the debounce delay.
        /// </summary>
        public string SearchText
        {
            get => searchText;

            set
            {
                RaiseAndSetIfChanged(ref searchText, value);
            }
        }
        /// <summary>
        /// dataStore is not used here. The catalogue is built entirely from resources before any
        /// caller can attach UpdateViewAction.
        /// </summary>
        public FAQViewModel(IItemService dataStore, IBaseViewModelArgs args) : base(args)
        {
            IsExpanded = true;
            CreateIndexCollection();
        }
        /// <summary>
        /// Resource strings are read once, here, so the question and answer texts are fixed in the
        /// language active when the view model is constructed. The order of Add calls is the order
        /// in which sections appear, both unfiltered and after filtering, because Where preserves
        /// order.
        /// </summary>
        private void CreateIndexCollection()
        {
            duplicateList = new ObservableCollection<FAQIndexModel>();
            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 1,
                IndexName = AppResources.FaqPage_GettingStarted,
                IndexIcon = SVGResources.GettingStarted,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion1 , Answer =AppResources.FaqPage_GettingStartedAns1},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion2 , Answer =AppResources.FaqPage_GettingStartedAns2},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion3 , Answer =AppResources.FaqPage_GettingStartedAns3},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion4 , Answer =AppResources.FaqPage_GettingStartedAns4},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion5 , Answer =AppResources.FaqPage_GettingStartedAns5},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion6 , Answer =AppResources.FaqPage_GettingStartedAns6},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion7 , Answer =AppResources.FaqPage_GettingStartedAns7},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion8 , Answer =AppResources.FaqPage_GettingStartedAns8},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion9 , Answer =AppResources.FaqPage_GettingStartedAns9},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion10 , Answer =AppResources.FaqPage_GettingStartedAns10},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion11 , Answer =AppResources.FaqPage_GettingStartedAns11},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion12 , Answer =AppResources.FaqPage_GettingStartedAns12},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion13 , Answer =AppResources.FaqPage_GettingStartedAns13},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion14 , Answer =AppResources.FaqPage_GettingStartedAns14},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion15 , Answer =AppResources.FaqPage_GettingStartedAns15},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion16 , Answer =AppResources.FaqPage_GettingStartedAns16},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion17 , Answer =AppResources.FaqPage_GettingStartedAns17},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion18 , Answer =AppResources.FaqPage_GettingStartedAns18},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion19 , Answer =AppResources.FaqPage_GettingStartedAns19},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_GettingStartedQuestion20 , Answer =AppResources.FaqPage_GettingStartedAns20}
               }

            });

            // Two questions in this section take their text from GetCommonTitle over a shared
            // title resource instead of a dedicated question resource.
            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 2,
                IndexName = AppResources.FaqPage_OperatingInstructions,
                IndexIcon = SVGResources.OPI,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion1 , Answer =AppResources.FaqPage_OperatingAns1},
                  new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion2 , Answer =AppResources.FaqPage_OperatingAns2},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion3 , Answer =AppResources.FaqPage_OperatingAns3},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion4 , Answer =AppResources.FaqPage_OperatingAns4},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion5 , Answer =AppResources.FaqPage_OperatingAns5},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion6 , Answer =AppResources.FaqPage_OperatingAns6},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion7 , Answer =AppResources.FaqPage_OperatingAns7},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion8 , Answer =AppResources.FaqPage_OperatingAns8},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion9 , Answer =AppResources.FaqPage_OperatingAns9},
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.HomePage_Contacts) , Answer =AppResources.FaqPage_OperatingAns10},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion11 , Answer =AppResources.FaqPage_OperatingAns11},
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_CompanyLinks) , Answer =AppResources.FaqPage_OperatingAns12},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion13 , Answer =AppResources.FaqPage_OperatingAns13},
                   new FAQQuestionModel(){Question = AppResources.FaqPage_OperatingQuestion14 , Answer =AppResources.FaqPage_OperatingAns14}


               }

            });

            // Single-question section whose question is the common title pattern applied to the
            // section's own name.
            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 3,
                IndexName = AppResources.FaqPage_ProductDetail,
                IndexIcon = SVGResources.ProductDetail,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_ProductDetail) , Answer =AppResources.FaqPage_ProductDetailDesc},
               }

            });

            // The answer here is the shared Global_FunctionalityNotAvailableMsg text rather than a
            // section-specific answer. The next two sections reuse the same message.
            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 4,
                IndexName = AppResources.FaqPage_ProductFeatures,
                IndexIcon = SVGResources.ProductFeature,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_ProductFeatures) , Answer =AppResources.Global_FunctionalityNotAvailableMsg},

               }

            });

            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 5,
                IndexName = AppResources.FaqPage_ProductVideos,
                IndexIcon = SVGResources.ProductVideo,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_ProductVideos) , Answer =AppResources.Global_FunctionalityNotAvailableMsg}

               }

            });


            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 5,
                IndexName = AppResources.FaqPage_Parts,
                IndexIcon = SVGResources.Parts,
                Questions = new List<FAQQuestionModel>()
               {
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_Parts) , Answer =AppResources.Global_FunctionalityNotAvailableMsg}

               }

            });

            // Every question in this section is passed through GetCommonTitle, so each question
            // text becomes the common title pattern wrapped around its own resource.
            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 6,
                IndexName = AppResources.FaqPage_StartUpSheets,
                IndexIcon = SVGResources.Startup,
                Questions = new List<FAQQuestionModel>()
               {
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartUpSheets) , Answer =AppResources.FaqPage_StartUpSheetsUsageDesc},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion1) , Answer =AppResources.String1FaqPage_StartupSheetAns1},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion2) , Answer =AppResources.String1FaqPage_StartupSheetAns2},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion3) , Answer =AppResources.String1FaqPage_StartupSheetAns3},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion4) , Answer =AppResources.FaqPage_StartupSheetAns4},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion5) , Answer =AppResources.FaqPage_StartupSheetAns5},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion6) , Answer =AppResources.FaqPage_StartupSheetAns6},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion7) , Answer =AppResources.FaqPage_StartupSheetAns7},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion8) , Answer =AppResources.FaqPage_StartupSheetAns8},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion9) , Answer =AppResources.FaqPage_StartupSheetAns9},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion10) , Answer =AppResources.FaqPage_StartupSheetAns10},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion11) , Answer =AppResources.FaqPage_StartupSheetAns11},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion12) , Answer =AppResources.FaqPage_StartupSheetAns12},
                    new FAQQuestionModel(){Question = GetCommonTitle(AppResources.FaqPage_StartupSheetQuestion13) , Answer =AppResources.FaqPage_StartupSheetAns13}
               }

            });

            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 7,
                IndexIcon = SVGResources.Warranty,
                IndexName = AppResources.ProductHome_Warranty,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.ProductHome_Warranty) , Answer =AppResources.FaqPage_WarrantyAns1},
                    new FAQQuestionModel(){Question = AppResources.FaqPage_WarrantyQuestion2 , Answer =AppResources.FaqPage_WarrantyAns2},
                    new FAQQuestionModel(){Question = AppResources.FaqPage_WarrantyQuestion3 , Answer =AppResources.FaqPage_WarrantyAns3}

               }

            });

            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 8,
                IndexIcon = SVGResources.Literature,
                IndexName = AppResources.ProductHome_Literature,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.ProductHome_Literature) , Answer =AppResources.FaqPage_LiteratureAns1},
                    new FAQQuestionModel(){Question = AppResources.FaqPage_LiteratureQuestion2 , Answer =AppResources.FaqPage_LiteratureAns2},
                    new FAQQuestionModel(){Question = AppResources.FaqPage_LiteratureQuestion3 , Answer =AppResources.FaqPage_LiteratureAns3}

               }

            });

            duplicateList.Add(new FAQIndexModel()
            {
                IndexId = 9,
                IndexName = AppResources.HomePage_Contacts,
                IndexIcon = SVGResources.Contact,
                Questions = new List<FAQQuestionModel>()
               {
                   new FAQQuestionModel(){Question = GetCommonTitle(AppResources.HomePage_Contacts) , Answer =AppResources.FaqPage_ContactsAns1},
                    new FAQQuestionModel(){Question = AppResources.FaqPage_ContactsQuestion2 , Answer =AppResources.FaqPage_ContactsAns2}

               }

            });


            // Copies the item references into a separate collection. FAQList and duplicateList
            // therefore share the same FAQIndexModel objects, but adding to or removing from one
            // leaves the other unchanged.
            FAQList = new ObservableCollection<FAQIndexModel>(duplicateList);
        }

        /// <summary>
        /// The title fills the {0} placeholder of the FaqPage_CommonTitle format. If that resource
        /// referenced {1} or higher, string.Format would throw a FormatException while the
        /// constructor builds the catalogue.
        /// </summary>
        private string GetCommonTitle(string title)
        {
            return string.Format(AppResources.FaqPage_CommonTitle, title);
        }

        /// <summary>
        /// Implements the debounce. For example, two calls made half a delay apart behave like
        /// this: the second call cancels the first delay at that point and starts its own, which
        /// completes one full delay after the second call. Refresh therefore runs once, for the
        /// latest SearchText.
        /// </summary>
        private async Task DelayedQueryForKeyboardTypingSearches()
        {
            try
            {
                // Exchange installs the fresh source and returns the old one in one step.
                // Cancelling the returned source aborts the previous caller's Task.Delay, and that
                // caller's await then throws into its own empty catch.
                Interlocked.Exchange(ref throttleCts, new CancellationTokenSource()).Cancel();

                // OnlyOnRanToCompletion makes a cancelled delay skip the continuation. The
                // continuation task is then cancelled too, which is what the await rethrows.
                // TaskScheduler.FromCurrentSynchronizationContext is evaluated here on the calling
                // thread and throws if that thread has no synchronization context. The empty catch
                // absorbs that case as well, leaving the list unfiltered.
                await Task.Delay(TimeSpan.FromMilliseconds(GlobalConstants.TypingFeedbackDelayInMilSecs), throttleCts.Token)
                  .ContinueWith(async task =>
                  {
                      // Runs on the captured synchronization context, so the FAQList assignment
                      // and UpdateViewAction happen on the context that started the search. The
                      // outer await only waits for this lambda to return its task. Because Refresh
                      // completes synchronously, filtering has already finished by then.
                      await Refresh();
                      return;

                  }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch
            {

            }

        }
        /// <summary>
        /// The base screen logic completes before the event is sent, and the event fires on every
        /// display, not just the first. The platform is reported as the string from
        /// Device.RuntimePlatform.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.FAQPageLoaded, new Dictionary<string, string> { { GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
        }
    }
}
