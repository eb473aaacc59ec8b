/*
 * Presents a tappable field that shows the selected item's DisplayText and, on tap, opens a
 * SelectionPage modally to pick from a list. Bindable properties carry the items, selected item,
 * title, placeholder and background colour. Changing the selected item or background colour writes
 * the value straight onto the inner CustomEntryExtended view. Before opening the page, the tap
 * handler marks which items are checked by comparing each item's DisplayText with the current
 * selection. The page then gets this control as its binding context, along with the control's
 * current change handlers.
 */
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomDropdown : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to the localized select text when the host sets no title.
        /// </summary>
        public static BindableProperty PickerTitleProperty = BindableProperty.Create(
            "PickerTitle",
            typeof(string),
            typeof(CustomDropdown),
            AppResources.DropDownControlSelectText,
            BindingMode.OneWay);

        public string PickerTitle
        {
            get => GetValue(PickerTitleProperty).ToString();
            set => SetValue(PickerTitleProperty, value);
        }

        public event System.EventHandler<System.EventArgs> PickerSelectedIndexChanged;

        public static readonly BindableProperty PickerItemsSourceProperty = BindableProperty.Create(
            "PickerItemsSource",
            typeof(System.Collections.IList),
            typeof(CustomDropdown),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CustomDropdown)bindable;
            }
        );

        public System.Collections.IList PickerItemsSource
        {
            get => (System.Collections.IList)GetValue(PickerItemsSourceProperty);
            set => SetValue(PickerItemsSourceProperty, value);
        }

        public static readonly BindableProperty PickerSelectedItemProperty = BindableProperty.Create(
            "PickerSelectedItemProperty",
            typeof(object),
            typeof(CustomDropdown),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var control = (CustomDropdown)bindable;
                // Reads a public DisplayText property by reflection, so any object type works. If
                // the selected item is null or has no such property, formatting the null argument
                // yields an empty string, so clearing the selection blanks the field.
                control.CustomEntryExtended.Text = (string.Format("{0}",
                    newValue?.GetType()?.GetProperty("DisplayText")
                        ?.GetValue(newValue)));
            });

        public object PickerSelectedItem
        {
            get => GetValue(PickerSelectedItemProperty);
            set => SetValue(PickerSelectedItemProperty, value);
        }

        public static BindableProperty PickerBackgroundColorProperty =
            BindableProperty.Create(
                "PickerBackgroundColor",
                typeof(Color),
                typeof(CustomDropdown),
                Color.White,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var control = (CustomDropdown)bindable;
                    // Mirrors the colour onto the inner entry when it changes; propertyChanged
                    // does not fire for the default White, so that value is not pushed at
                    // construction.
                    control.CustomEntryExtended.BackgroundColor = (Color)newValue;
                });

        public Color PickerBackgroundColor
        {
            get => (Color)GetValue(PickerBackgroundColorProperty);
            set => SetValue(PickerBackgroundColorProperty, value);
        }


        public static BindableProperty PlaceholderProperty = BindableProperty.Create(
            "Placeholder",
            typeof(string),
            typeof(CustomDropdown),
            string.Empty,
            BindingMode.TwoWay);

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        #endregion Bindable Properties

        public CustomDropdown()
        {
            InitializeComponent();
            // The control's own views bind to the control; the control itself keeps the host's
            // context, so the host's bindings on it reach the host's view model.
            Content.BindingContext = this;
        }

        async void StackLayoutTapped(object sender, System.EventArgs e)
        {
            // Skips opening when the topmost page in the navigation stack is already a
            // SelectionPage, so a repeated tap does not stack a second copy; an empty stack passes
            // the check.
            if (Navigation.NavigationStack.Count == 0 || Navigation.NavigationStack.Last().GetType() != typeof(SelectionPage))
            {
                if (PickerSelectedItem is SelectionControlBaseModel controlBaseModel && PickerItemsSource != null)
                {
                    // Each entry is cast to SelectionControlBaseModel, so the list must hold only
                    // that type or nulls; null entries and entries with empty DisplayText are left
                    // untouched.
                    foreach (SelectionControlBaseModel item in PickerItemsSource)
                    {
                        if (item != null && !string.IsNullOrEmpty(item.DisplayText))
                        {
                            item.IsChecked = false;
                            // Matching is by display text, not by reference: if two entries both
                            // read "Red" and the selection reads "Red", both end up checked.
                            if (item.DisplayText.Equals(controlBaseModel?.DisplayText))
                            {
                                item.IsChecked = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no selection of the model type, every usable entry is unchecked, so the
                    // page opens with nothing marked.
                    if(PickerItemsSource != null)
                    {
                        foreach (SelectionControlBaseModel item in PickerItemsSource)
                        {
                            if (item != null && !string.IsNullOrEmpty(item.DisplayText))
                            {
                                item.IsChecked = false;
                            }
                        }
                    }
                }

                SelectionPage selectionPage = new SelectionPage { BindingContext = this };
                // Copies the handlers subscribed on this control at this moment; handlers added
                // later reach only pages opened afterwards, and if none are subscribed nothing is
                // added.
                selectionPage.PickerSelectedIndexChanged += PickerSelectedIndexChanged;
                        
                await Navigation.PushModalAsync(selectionPage);
            }
        }
    }
}
