using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
    /// <summary>
    /// Class to represent the Unit Home control
    /// </summary>
    public partial class UnitHomeControl : StackLayout
    {
        #region Constructors
        /// <summary>
        /// Builds the product info header and the tile grid declared in XAML; the tile selection
        /// handler is wired there, so it must exist under that name.
        /// </summary>
        public UnitHomeControl()
        {
            InitializeComponent();
        }

        #endregion

        public void OnHideScreen()
        {
        }
        private void listMenu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }

        /// <summary>
        /// Tile Selected Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TileSelectedChanged(object sender, EventArgs e)
        {
            // Reference Collection
            IReadOnlyList<object> selection = (e as SelectionChangedEventArgs)?.CurrentSelection;

            // A cleared selection raises this event too with an empty list, so only a real tap
            // reaches the view model.
            if (selection != null && selection.Count > 0)
            {
                // Reference Object
                var selectedTile = selection[0] as GenericListItem;

                // Reset Binding
                if (((BindableObject)CurrentStack).BindingContext is Business.ViewModels.ProductHomeViewModel viewModel)
                {
                    // A tile that is not a GenericListItem gives null here, which clears the view
                    // model's selection.
                    viewModel.SelectedItem = selectedTile;      // Track Element Selected
                }
            }

            // Remove Previous Selected Tile
            MenuListItems.TilesSelectedItem = null;
        }
    }
}
