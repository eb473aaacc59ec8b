/*
 * A table cell that switches between a picker and a free-form input according to IsFreeForm, and
 * exposes its label, placeholders, text and tap command as bindable properties for the XAML
 * layout. Setting IsFreeForm also raises change notifications for IsPicker and Text, so views
 * bound to either mode refresh together. A tap hands the row's data to the bound Command.
 */
using System;
using JALBERIO.Core.Mobile.UI.Themes.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerViewCell : ViewCell
    {
        /// <summary>
        /// The validation callback returns true, so every bool is accepted. The change callback
        /// writes the new value back through the IsFreeForm setter, so a value set by a binding
        /// also raises the IsPicker and Text notifications.
        /// </summary>
        public static BindableProperty IsFreeFormProperty =
            BindableProperty.Create(
                nameof(IsFreeForm),
                typeof(bool),
                typeof(PickerViewCell),
                false,
                BindingMode.OneWay,
                (bindable, oldValue) => { return true; },
                (bindable, oldValue, newValue) => { ((PickerViewCell)bindable).IsFreeForm = (bool)newValue; });

        public bool IsFreeForm
        {
            get { return (bool)GetValue(IsFreeFormProperty); }
            // SetValue runs before the notifications, so a listener reading IsPicker sees the
            // updated mode. For example, setting true makes IsPicker report false.
            set { SetValue(IsFreeFormProperty, value); OnPropertyChanged(nameof(IsPicker)); OnPropertyChanged(nameof(Text)); }
        }

        /// <summary>
        /// IsPicker is a plain property, not a bindable one. Its only change notification comes
        /// from the IsFreeForm setter. Setting IsPicker to false stores IsFreeForm as true.
        /// </summary>
        public bool IsPicker
        {
            get { return !IsFreeForm; }
            set { IsFreeForm = !value; }
        }

        /// <summary>
        /// LabelText, PlaceholderText and PlaceholderEntryText all default to null and bind two-way
        /// unless a binding says otherwise.
        /// </summary>
        public static BindableProperty LabelTextProperty =
            BindableProperty.Create(
                nameof(LabelText),
                typeof(string),
                typeof(PickerViewCell),
                null,
                BindingMode.TwoWay);

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public static BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(
                nameof(PlaceholderText),
                typeof(string),
                typeof(PickerViewCell),
                null,
                BindingMode.TwoWay);

        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }


        public static BindableProperty PlaceholderEntryTextProperty =
            BindableProperty.Create(
                nameof(PlaceholderEntryText),
                typeof(string),
                typeof(PickerViewCell),
                null,
                BindingMode.TwoWay);

        public string PlaceholderEntryText
        {
            get { return (string)GetValue(PlaceholderEntryTextProperty); }
            set { SetValue(PlaceholderEntryTextProperty, value); }
        }

        /// <summary>
        /// Text follows the same pattern as IsFreeForm: any value passes validation, and a bound
        /// change is routed through the Text setter, which raises an extra "Text" notification.
        /// </summary>
        public static BindableProperty TextProperty =
            BindableProperty.Create(
                "Text",
                typeof(string),
                typeof(PickerViewCell),
                null,
                BindingMode.OneWay,
                (binder, oldVal) => { return true; },
                propertyChanged: (bindable, oldValue, newValue) => ((PickerViewCell)bindable).Text = (string)newValue);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); OnPropertyChanged("Text"); }
        }

        /// <summary>
        /// Defaults to null. Handle_Tapped checks for null before executing.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(PickerViewCell), null, BindingMode.TwoWay);

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public PickerViewCell()
        {
            // Builds the cell's views from XAML that is compiled at build time, as the
            // XamlCompilation attribute requests.
            InitializeComponent();
        }
        /// <summary>
        /// A tap does nothing if no Command is bound. The command receives the row's
        /// BindingContext, not the cell.
        /// </summary>
        private void Handle_Tapped(object sender, EventArgs e)
        {
            Command?.Execute(BindingContext);
        }
    }
}
