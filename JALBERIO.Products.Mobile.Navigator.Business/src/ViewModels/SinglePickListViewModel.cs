/*
 * Runs a searchable popup list that takes one choice. OnInitialized receives a title, a source
 * collection that holds the current selection, a search bar flag and an optional scroll index. It
 * copies the source into Items and keeps two parallel lists: the original entries, and their
 * lowercase forms at the same indexes. SearchCommand narrows or widens Items in place against the
 * lowercase list. Setting SelectedItem writes through to the caller's source collection and closes
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using Device = Xamarin.Forms.Device;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class SinglePickListViewModel : BaseViewModelEx, ISelfRegistration
    {
        /// <summary>
        /// Static, so filtering is serialized across every instance of this view model, not just
        /// one.
        /// </summary>
        private static object                                            _syncObject = new object();
        /// <summary>
        /// After OnInitialized this is the caller's collection, and Items is a separate copy.
        /// SelectedItem reads and writes this collection, while filtering changes only Items.
        /// </summary>
        private        ObservableSelectedItemCollection<string, string>  _sourceList;
        /// <summary>
        /// _masterList and _searchableList share indexes: _searchableList[i] is the lowercase form
        /// of _masterList[i].
        /// </summary>
        private        IList<string>                                     _masterList;
        private        IList<string>                                     _searchableList;
        public ObservableSelectedItemCollection<string, string> Items { get; set; }
        
        public bool IsSearchBarVisible         { get; set; } = true;
        public string _pageTitle;
        
        private ICommand       _loadItemsCommand;
        private ICommand       _searchCommand;
        /// <summary>
        /// Holds the previous filter text. Only its length is compared, to decide between removing
        /// and inserting entries.
        /// </summary>
        private string         _currentFilter = "";
        private string         selectedText;
        private ICommand       _cancelCommand;
        
        public SinglePickListViewModel(IBaseViewModelArgs args) : base(args)
        {
            _sourceList = Items = new ObservableSelectedItemCollection<string, string>();
        }

        public string SelectedItem
        {
            get => _sourceList.SelectedItem;
            set
            {
                _sourceList.SelectedItem = value;
                // Setting null leaves the popup open; any other value closes it.
                if (value != null)
                {
                    //Close the popup.
                    ClosePopup();
                }
            }
        }
        public string PageTitle 
        {
            get => _pageTitle;
            set 
            {
                RaiseAndSetIfChanged(ref _pageTitle, value);
            }
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
        }

        public ICommand LoadItemsCommand => _loadItemsCommand ??
                                             (_loadItemsCommand = new Command(async o => await OnLoadView()));

        public ICommand SearchCommand => _searchCommand ??
                                          (_searchCommand = new Command<string>(o => filterList(o)));

        public string SelectedText
        {
            get => selectedText;
            set => RaiseAndSetIfChanged(ref selectedText, value);
        }

        private void filterList(string o)
        {
            lock (_syncObject)
            {
                // Matching is a case-insensitive substring test, because both the filter and the
                // searchable entries are lowercase.
                var newFilter = (o ?? "").ToLower();
                var filterItems = _searchableList.Where(x => x.Contains(newFilter))
                                                 .ToArray();
                // A longer filter takes the removal branch, which drops entries that no longer
                // match. It walks backwards so a removal does not shift the indexes still to be
                // visited. With entries Alpha, Beta and Gamma and the filter "t", only "beta"
                // matches, so Alpha and Gamma are removed.
                if (_currentFilter.Length < newFilter.Length)
                {
                    for (int i = Items.Count - 1; i >= 0; i--)
                    {
                        if (!filterItems.Contains(Items[i].ToLower()))
                        {
                            Items.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    // A shorter or equal-length filter only inserts. It walks the matches in
                    // master order and inserts the original-cased entry wherever Items lacks it.
                    // Going back from "t" to "" with Items [Beta], Alpha goes in at index 0, index
                    // 1 already holds Beta, and Gamma is added at index 2. This works only while
                    // Items keeps master order.
                    for (var i = 0; i < filterItems.Length; i++)
                    {
                        if (Items.Count <= i ||
                            Items[i].ToLower() != filterItems[i].ToLower())
                        {
                            // IndexOf gives the lowercase entry's first position, and the
                            // original-cased entry is read from the same index in _masterList.
                            Items.Insert(i, _masterList[_searchableList.IndexOf(filterItems[i])]);
                        }
                    }
                }

                _currentFilter = o ?? "";
            }
        }

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new Command((async o => await ClosePopup())));

        public override async Task OnInitialized(params object[] args)
        {
            PageTitle    = (string)args[0];
            // A null second argument becomes an empty collection, which raises the empty-list
            // alert. Initialization then carries on with no items.
            _sourceList  = (ObservableSelectedItemCollection<string, string>) args[1] ?? new ObservableSelectedItemCollection<string, string>();
            if (_sourceList == null 
                || _sourceList.Count == 0)
            {
                await ShowAlert("Selection list is empty", "Ok", "Confirm");
            }
            // Items is rebuilt from the source, and both parallel lists are taken from Items so
            // their indexes line up.
            Items           = new ObservableSelectedItemCollection<string, string>(_sourceList);
            _masterList     = Items.ToList();
            _searchableList = Items.Select(x => x.ToLower()).ToList();
            IsSearchBarVisible    = (bool)args[2];
            // The optional fourth argument is read through its string form, so an int and a
            // numeric string both work. An index outside the list is ignored, and the value stored
            // in SelectedText is the lowercase entry.
            if (args.Length > 3 &&
                int.TryParse(string.Format("{0}",args[3]), out var scrollIndex) &&
                _searchableList.Count > scrollIndex && scrollIndex >= 0)
            {
                SelectedText = _searchableList[scrollIndex];
            }
            await OnLoadView();
            // Tells the view that SelectedItem now reads from the newly passed source collection.
            RaisePropertyChanged(nameof(SelectedItem));
            await base.OnInitialized(args);
        }

        async Task OnLoadView()
        {
            // The wait message stays up while the analytics event is recorded. Any exception is
            // logged, not thrown.
            using (new WaitMessageHandler(this, "Please wait"))
            {
                try
                {
                    Analytics.TrackEvent("SinglePickList", new Dictionary<string, string>
                    {
                        {"Device", Device.RuntimePlatform}
                    });
                    await Task.FromResult(true);
                }
                catch (Exception ex)
                {
                    this.LogError(this, ex);
                }
            }
        }
    }
}
