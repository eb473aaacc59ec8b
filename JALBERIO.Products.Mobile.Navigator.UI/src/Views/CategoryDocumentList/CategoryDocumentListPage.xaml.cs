/*
 * Code-behind for the page bound to CategoryDocumentListViewModel, turning taps in its XAML into
 * view-model selections or an info popup. The view model is cached from the binding context and
 * shared by the handlers that set SelectedItem. A tap on a section builds a DocumentDetail from
 * that section. A tapped list item that is already a DocumentDetail is passed on as it is. A tap
 * on a label opens a modal page with the message for the matching category.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Home;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlFilesModel;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using System.Linq;
using JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    [ViewFor(typeof(CategoryDocumentListViewModel))]
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        public CategoryDocumentListPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only from OnBindingContextChanged. It stays null until a matching binding context
        /// arrives.
        /// </summary>
        CategoryDocumentListViewModel viewModel;
        protected override void OnBindingContextChanged()
        {
            // A binding context of any other type leaves the cached view model unchanged.
            if (BindingContext is CategoryDocumentListViewModel viewModel)
            {
                this.viewModel = viewModel;
            }
            base.OnBindingContextChanged();
        }

        private async void ViewDocInfoEvent(object sender, EventArgs e)
        {
            var n = (sender as Label)?.BindingContext as ControlFilesIndexModel;
            // A null FileCategory counts as no match. For example, with DocumentTypeName "A" and
            // categories null then "A", the second section is chosen.
            var m = n.SectionList.Where(doc => doc.FileCategory?.Equals(n.DocumentTypeName) ?? false).FirstOrDefault();
            if (m != null)
            {
                var info = new InfoPage
                {
                    HeaderText = m.FileCategory,
                    DescriptionText = m.SectionMessage
            };

                await Navigation?.PushModalAsync(info);
            }
        }

        private void OpenControlDocumentsEvent(object sender, EventArgs e)
        {
            var selectedSection = (sender as View)?.BindingContext as Section;
            // Nothing is selected before the view model is cached or when the tapped view's
            // context is not a Section.
            if (viewModel != null && selectedSection != null)
            {
                viewModel.SelectedItem =
                    new DocumentDetail
                    {
                        URL = selectedSection.FileUrl,
                        DocumentName = selectedSection.FileName,
                        isLocal = selectedSection.isLocal,
                        LocalURL = selectedSection.LocalURL
                    };
            }
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapped items of other types are ignored.
            if (e.Item is DocumentDetail selectedItem && selectedItem != null)
            {
                viewModel.SelectedItem = selectedItem;
            }
        }
    }
}
