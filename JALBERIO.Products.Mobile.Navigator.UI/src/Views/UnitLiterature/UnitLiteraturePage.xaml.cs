/*
 * Code-behind for a Xamarin.Forms page that passes the first selected tile's MenuItemEnum to the
 * view model's ProductLiteratureItemSelected command, then clears the tile selection.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.Core;

using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitLiterature
{
    [ViewFor(typeof(UnitLiteratureViewModel))]
    public partial class UnitLiteraturePage : NavMasterContentPage, ISelfRegistration
    {
        public UnitLiteraturePage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast runs on every access and yields null when BindingContext is not a
        /// UnitLiteratureViewModel.
        /// </summary>
        private UnitLiteratureViewModel viewModel => BindingContext as UnitLiteratureViewModel;

        private void TilesControl_TileSelectionChanged(object sender, EventArgs e)
        {
            SelectionChangedEventArgs args = e as SelectionChangedEventArgs;

            // A null CurrentSelection makes this comparison false, so empty or cleared selections
            // run nothing.
            if (args.CurrentSelection?.Count > 0)
            {
                // Only the first selected entry is used.
                GenericListItem selectedEntry = args.CurrentSelection[0] as GenericListItem;
                viewModel.ProductLiteratureItemSelected.ExecuteAsync(selectedEntry.MenuItemEnum);
            }

            // Clearing the selection after each change lets the same tile be selected again.
            PLList.TilesSelectedItem = null;
        }
    }
}
