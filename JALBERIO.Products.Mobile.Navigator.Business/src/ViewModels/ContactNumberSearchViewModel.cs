/*
 * Lists brand and model contact groups, with a debounced text search and phone dialing.
 * OnInitialized creates LoadData and DisplayNoteCommand. OnShowScreen logs analytics and runs
 * LoadData, which groups the service's items, keeps the full list and shows it. RefreshCommand
 * debounces typing: each call cancels the pending delay, and only a delay that finishes
 * uncancelled runs OnSearchChanged. OnSearchChanged filters the full list by each brand's search
 * string. PhoneCommand dials a number, adding an extension when one is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class ContactNumberSearchViewModel : BaseViewModelEx, ISelfRegistration
    {
        private ObservableCollection<ContactDisplayModel> contactItems;
        /// <summary>
        /// Full grouped list. Search results are built from it, and clearing the search restores
        /// it. It stays null until LoadData runs.
        /// </summary>
        private List<ContactDisplayModel> duplicateContactList;
        /// <summary>
        /// Source for the pending typing delay; each new call swaps it atomically.
        /// </summary>
        private CancellationTokenSource throttleCts = new CancellationTokenSource();
        /// <summary>
        /// Becomes true once a search of two or more characters has run. It lets empty text restore
        /// the full list only once after a search.
        /// </summary>
        private bool hasSearchInitiliazed;
        private string searchText;
        public IBrandModelContactService _dataStore;

        private async Task DelayedQueryForKeyboardTypingSearches()
        {
            try
            {
                // Exchange installs a fresh source and cancels the old one. Any earlier pending
                // delay is cancelled, and because its continuation is limited to
                // OnlyOnRanToCompletion, that continuation is skipped.
                Interlocked.Exchange(ref throttleCts, new CancellationTokenSource()).Cancel();
                // Refresh runs on the captured synchronization context, so ContactItems is
                // replaced on that context. If the user types three characters faster than the
                // delay, only the last delay completes and one search runs. Awaiting a skipped
                // continuation throws TaskCanceledException, which the catch ignores.
                await Task.Delay(TimeSpan.FromMilliseconds(GlobalConstants.TypingFeedbackDelayInMilSecs), throttleCts.Token)
                    .ContinueWith(async task => await Refresh(),
                        CancellationToken.None,
                        TaskContinuationOptions.OnlyOnRanToCompletion,
                        TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch
            {
                // ignored
            }
        }

        private async Task ShowNote()
        {
            await ShowAlert(AppResources.UnitContacts_WFNote, AppResources.Global_Ok, AppResources.Global_Unavailable);
        }

        /// <summary>
        /// Contains no await, so OnSearchChanged runs synchronously.
        /// </summary>
        private async Task Refresh()
        {
            OnSearchChanged();
        }
        #region Presentation Properties
        public ICommand SearchTextCommand { get; set; }
        public ICommand LoadData { get; set; }

        /// <summary>
        /// Each read of this property creates a new Command, unlike the fields that are cached
        /// elsewhere.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await DelayedQueryForKeyboardTypingSearches().ConfigureAwait(false);
        });
        public ICommand PhoneCommand => new Command<object>(async obj =>
        {
            // A parameter that is not a PhoneExtension is ignored without any message.
            if (obj is PhoneExtension phoneObj)
            {
                // Any exception from either dialer path shows the invalid-number alert.
                try
                {
                    // A null extension adds nothing. Phone P with extension 12 becomes "P;12".
                    var extensionString = phoneObj.Extension != null ? ";" + phoneObj.Extension : string.Empty;
                    var phoneWithExtension = phoneObj.Phone + extensionString;

                    // On iOS the number goes through a platform dialer service resolved from
                    // DependencyService; other platforms use the Xamarin.Essentials PhoneDialer.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        await DependencyService.Get<IPhoneDialerService>().OpenPhoneDialer(phoneWithExtension);
                    }
                    else
                    {
                        PhoneDialer.Open(phoneWithExtension);
                    }
                }
                catch (Exception)
                {
                    // Phone Number is invalid
                    await ShowAlert(AppResources.UnitContacts_InvalidNumber_Body, AppResources.Global_Ok, AppResources.UnitContacts_InvalidNumber_Title);
                }
            }
        });

        public ObservableCollection<ContactDisplayModel> ContactItems
        {
            get => contactItems;
            set => this.RaiseAndSetIfChanged(ref contactItems, value);
        }

        public ICommand DisplayNoteCommand { get; set; }

        public string SearchText
        {
            get => searchText;
            set => this.RaiseAndSetIfChanged(ref searchText, value);
        }

        #endregion
        #region Constructors
        public ContactNumberSearchViewModel(IBrandModelContactService dataStore, IBaseViewModelArgs args) : base(args)
        {
            this._dataStore = dataStore;
        }
        #endregion
        #region Overrides
        public override Task OnInitialized(params object[] args)
        {
            // Created here, so LoadData is null before initialization and the ?. in OnShowScreen
            // skips it.
            LoadData = new Command(() =>
            {
                // Each group holds the items that share a UniqueGroupKey and becomes one display
                // model, built from the first item's BrandModel and all of the group's items.
                // Groups are never empty, so FirstOrDefault returns an item.
                var groupedList = _dataStore.GetItems(false).GroupBy(x => x.BrandModel.UniqueGroupKey).Select(x => new ContactDisplayModel(x.FirstOrDefault().BrandModel, x.ToList()));

                duplicateContactList = new List<ContactDisplayModel>(groupedList);
                this.ContactItems = new ObservableCollection<ContactDisplayModel>(duplicateContactList);
            });

            DisplayNoteCommand = new Command(async () =>
            {
                await ShowNote();
            });

            return base.OnInitialized(args);
        }

        public override async Task OnShowScreen()
        {
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.ContactNumberSearchPageLoaded, new Dictionary<string, string>{
                        {GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform}});
            // Runs on every show. It replaces ContactItems with the full list even if SearchText
            // still holds a query.
            LoadData?.Execute(null);
            await base.OnShowScreen();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Empty text after a search restores the full list. Text of two or more characters filters
        /// case-insensitively with Contains, so "ab" keeps brands whose search string contains
        /// "AB". A single character, or empty text with no earlier search, leaves the current list
        /// as it is, so deleting "ab" down to "a" still shows the "ab" results.
        /// </summary>
        private void OnSearchChanged()
        {
            if (string.IsNullOrEmpty(SearchText) && hasSearchInitiliazed)
            {
                hasSearchInitiliazed = !hasSearchInitiliazed;
                this.ContactItems = new ObservableCollection<ContactDisplayModel>(duplicateContactList);
                return;
            }
            if (!string.IsNullOrEmpty(SearchText) && SearchText.Length >= 2)
            {
                hasSearchInitiliazed = true;
                var query = from a in duplicateContactList
                            where a.Brand.SearchString.Contains(SearchText, StringComparison.OrdinalIgnoreCase)
                            select a;
                this.ContactItems = new ObservableCollection<ContactDisplayModel>(query);
            }
        }
        #endregion
    }
}
