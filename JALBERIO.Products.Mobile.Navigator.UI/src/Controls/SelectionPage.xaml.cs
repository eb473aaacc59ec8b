/*
 * Shows a CustomDropdown's items as a modal picker list that closes itself after a selection, a
 * background tap or the back button. When the binding context changes, the list height is sized
 * from the item count; when the page appears, the list scrolls to the current selection. A
 * selection change is passed to PickerSelectedIndexChanged subscribers before the page pops
 * itself, and each row's indicator label is set by comparing that row with the dropdown's selected
 * item.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Business.Core;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectionPage : ContentPage
    {
        public event EventHandler<EventArgs> PickerSelectedIndexChanged;
        private int ItemCount;
        int rowHeight = 55;
        public SelectionPage()
        {
            
            InitializeComponent();
            
            // OverFullScreen keeps the presenting page visible behind this modal on iOS.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetModalPresentationStyle(this.On<iOS>(), UIModalPresentationStyle.OverFullScreen);
            PickerList.SelectionChanged += PickerList_SelectionChanged;
            
        }

        protected override void OnBindingContextChanged()
        {
            CustomDropdown cd = BindingContext as CustomDropdown;
            // A null binding context or items source gives zero rows and a zero-height list; for
            // example, 4 items gives 4 × 55 = 220.
            ItemCount = cd?.PickerItemsSource?.Count ?? 0;
            PickerList.HeightRequest = ItemCount * rowHeight;//do not delete
            base.OnBindingContextChanged();
        }

       protected override void OnAppearing() {

            // The page scrolls only when an item is already selected, centring it without
            // animation so the list opens in position.
            if(PickerList.SelectedItem !=null)
            {
                PickerList.ScrollTo(PickerList.SelectedItem, null, ScrollToPosition.Center, animate: false);
            }
            base.OnAppearing();
        }
        private async void PickerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Subscribers receive the list as sender with the raw selection args, and they are
            // notified before the modal is popped.
            PickerSelectedIndexChanged?.Invoke(sender, e); 
            await Navigation.PopModalAsync();

        }
        private async void BackgroundClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            // The override must return synchronously, so the pop is queued on the main thread, and
            // returning true suppresses the default back handling.
            Device.BeginInvokeOnMainThread(async () => {
                await Navigation.PopModalAsync();
            });
            return true;
        }
        private void FrameBackgroundClicked(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs as each row binds. It sets the check icon on the selected row and clears it on others; the Frame and
        /// Label DataTriggers key off this Text to fill the mark.
        /// </summary>
        private void IndicatorLabel_BindingContextChanged(object sender, EventArgs e)
        {
            var instance = sender as Label;
            CustomDropdown customDrop = BindingContext as CustomDropdown;
            if(customDrop != null)
            {
                // If the selected item is not a SelectionControlBaseModel, selectedItem is null
                // and every row gets an empty indicator.
                SelectionControlBaseModel selectedItem = customDrop.PickerSelectedItem as SelectionControlBaseModel;
                SelectionControlBaseModel recordItem = instance.BindingContext as SelectionControlBaseModel;

                if (instance != null)
                {
                    if (selectedItem != null && selectedItem.Equals(recordItem))
                    {
                        instance.Text = FontAwesomeIcon.CheckCircle;
                    }
                    else
                    {
                        instance.Text = string.Empty;
                    }
                }
            }
        }
    }
}
