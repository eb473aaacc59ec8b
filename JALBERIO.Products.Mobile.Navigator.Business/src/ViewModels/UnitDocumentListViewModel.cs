/*
 * Lists the documents of one category for a unit. OnInitialized takes a DocumentTypes value and a
 * list of DocumentDetail and fills Items. It sets a category title and a future-functionality
 * message from the type, and subscribes to DocumentListChangedMessage so later document lists
 * replace the items. OnShowScreen records the page view and then announces Category and
 * FutureFunctionalityBlurb, whose setters do not notify.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using PubSub;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{

    public class UnitDocumentListViewModel : BaseViewModelEx, ISelfRegistration
    {
        #region constructors

        public UnitDocumentListViewModel(IBaseViewModelArgs args) : base(args) { }


        /// <summary>
        /// OnInitialized picks the category text and message from this value, so its first argument
        /// must be one of these members.
        /// </summary>
        public enum DocumentTypes
        {
            WeightsAndRigging,
            WiringDiagrams,
            PerformanceReports,
            SpecialQuote,
            OriginalOrderForm,
            SequenceOfOperations,
            UnitDrawing,
            BuildingAutomationSystemsControlLiterature
        }

        private DocumentTypes DocumentType;
        #endregion

        #region properties

        public string Category { get; set; }

        public string FutureFunctionalityBlurb { get; private set; }

        private DocumentDetail _selectedItem;
        private ObservableCollection<DocumentDetail> _documentDetailList = new ObservableCollection<DocumentDetail>();

        /// <summary>
        /// Always returns the same collection instance: assigning clears it and copies the new
        /// entries in, so bound views keep their reference. Assigning null just empties it.
        /// </summary>
        public ObservableCollection<DocumentDetail> Items
        {
            get => _documentDetailList;

            set
            {
                _documentDetailList.Clear();

                if (value != null)
                {
                    foreach (DocumentDetail item in value)
                    {

                        _documentDetailList.Add(item);
                    }
                }
            }
        }

        public DocumentDetail SelectedItem
        {
            get => _selectedItem;

            // A null value is ignored, so this setter can change the selection but never clear it.
            set
            {
                if (null == value) return;
                RaiseAndSetIfChanged(ref _selectedItem, value);
            }
        }
        #endregion

        public override Task OnInitialized(params object[] args)
        {
            DocumentType = (DocumentTypes)args[0];

            // args[1] must be a List<DocumentDetail>. Its entries are copied into the existing
            // collection through the Items setter.
            Items = new ObservableCollection<DocumentDetail>((List<DocumentDetail>)args[1]);

            // A value with no matching case leaves Category and FutureFunctionalityBlurb as they
            // were.
            switch (DocumentType)
            {
                case DocumentTypes.WeightsAndRigging:
                    Category = "Weights And Rigging";
                    FutureFunctionalityBlurb = "In a future release, weights and rigging will be displayed.....";
                    break;
                case DocumentTypes.WiringDiagrams:
                    Category = "Wiring Diagrams";
                    FutureFunctionalityBlurb = "In a future release, wiring diagrams of the exact unit will be displayed...";
                    break;
                case DocumentTypes.PerformanceReports:
                    Category = "Performance Reports";
                    FutureFunctionalityBlurb = "In a future release, unit performance reports will be shown with....";
                    break;
                case DocumentTypes.SpecialQuote:
                    Category = "Order / Special Quote";
                    FutureFunctionalityBlurb = "In a future release, the information contained in the original order and special quotes for this unit will be shown";
                    break;
                case DocumentTypes.OriginalOrderForm:
                    Category = "Original Order Form";
                    FutureFunctionalityBlurb = "In a future release, the parts from the original order will be available";
                    break;
                case DocumentTypes.SequenceOfOperations:
                    Category = "Sequence Of Operations";
                    FutureFunctionalityBlurb = "In a future release, sequence of operations will be available";
                    break;
                case DocumentTypes.UnitDrawing:
                    Category = "Unit Drawings";
                    FutureFunctionalityBlurb = "In a future release, unit specific drawings will be shown with....";
                    break;
                case DocumentTypes.BuildingAutomationSystemsControlLiterature:
                    Category = "BAS Control Literature";
                    FutureFunctionalityBlurb = "In a future release, Building Automations Systems (BAS) Control Literature ....";
                    break;
            }

            // Every later DocumentListChangedMessage replaces the items. Each call to
            // OnInitialized replaces this view model's earlier subscription.
            PubSub.Hub.Default.Unsubscribe<DocumentListChangedMessage>(this);
            PubSub.Hub.Default.Subscribe<DocumentListChangedMessage>(this, (msg) =>
            {
                // Goes through the Items setter, so the existing collection is cleared and
                // refilled, not replaced.
                this.Items = new ObservableCollection<DocumentDetail>(msg.Documents);
            });
            return base.OnInitialized(args);
        }

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent("UnitDocumentListLoaded", new Dictionary<string, string>
            {
                {"Device", Device.RuntimePlatform}
            });
            // Needed because OnInitialized sets Category and FutureFunctionalityBlurb without
            // change notification.
            this.RaisePropertyChanged("Category");
            this.RaisePropertyChanged("FutureFunctionalityBlurb");
        }
    }
}
