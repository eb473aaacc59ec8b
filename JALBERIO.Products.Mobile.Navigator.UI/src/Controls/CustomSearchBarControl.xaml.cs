/*
 * Wraps a text entry in a Frame and exposes its state as bindable properties. Each text change
 * runs SearchTextChanged, which executes TextChangedCommand with the new text, raises
 * TextChangedEvent, and then sets IsCancelVisible from the entry's current text. CancelClicked
 * empties the entry and refocuses it. SearchEntry_Focused copies the entry's focus state into
 * IsEntryFocused.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    using System;
    using System.Windows.Input;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomSearchBarControl : Frame
    {
        public static readonly BindableProperty TextChangedCommandProperty =
                                                            BindableProperty.Create("TextChangedCommand", typeof(ICommand),
                                                                typeof(CustomSearchBarControl), null, BindingMode.OneWay);

        public static readonly BindableProperty TextChangedCommandParameterProperty =
                                                            BindableProperty.Create("TextChangedCommandParameter", typeof(object),
                                                                typeof(CustomSearchBarControl), null, BindingMode.OneWay);

        /// <summary>
        /// TwoWay, so a value typed into the control can flow back to a bound source. The default
        /// is an empty string, not null.
        /// </summary>
        public static readonly BindableProperty TextProperty =
                                                            BindableProperty.Create("Text", typeof(string),
                                                                typeof(CustomSearchBarControl), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IsCancelVisibleProperty =
                                                            BindableProperty.Create("IsCancelVisible", typeof(bool),
                                                                typeof(CustomSearchBarControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsEntryFocusedProperty =
                                                            BindableProperty.Create("IsEntryFocused", typeof(bool),
                                                                typeof(CustomSearchBarControl), false, BindingMode.OneWay);

        public CustomSearchBarControl()
        {
            InitializeComponent();

            // Bindings in the control's own XAML resolve against these bindable properties, not
            // against a parent's context.
            BindingContext = this;
        }

        public ICommand TextChangedCommand
        {
            get => (ICommand)GetValue(TextChangedCommandProperty);
            set => SetValue(TextChangedCommandProperty, value);
        }

        public object TextChangedCommandParameter
        {
            get => GetValue(TextChangedCommandParameterProperty);
            set => SetValue(TextChangedCommandParameterProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsCancelVisible
        {
            get => (bool)GetValue(IsCancelVisibleProperty);
            set => SetValue(IsCancelVisibleProperty, value);
        }

        public bool IsEntryFocused
        {
            get => (bool)GetValue(IsEntryFocusedProperty);
            set => SetValue(IsEntryFocusedProperty, value);
        }

        public event EventHandler TextChangedEvent;

        private void CancelClicked(object sender, EventArgs e)
        {
            // Refocusing after clearing lets the user type a new query at once.
            SearchEntry.Text = string.Empty;
            SearchEntry.Focus();
        }

        private void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // The command receives the new text, or null when e or its NewTextValue is null.
            // Calling ToString on a string returns the same text.
            TextChangedCommand?.Execute(e?.NewTextValue?.ToString());

            TextChangedEvent?.Invoke(sender, e);

            // Reads the entry itself after both notifications. Whitespace-only text such as "  "
            // counts as empty, so it leaves IsCancelVisible false.
            IsCancelVisible = !string.IsNullOrWhiteSpace(this.SearchEntry.Text);
        }

        private void SearchEntry_Focused(object sender, FocusEventArgs e)
        {
            // Stores the event's focus flag as reported, whether it is true or false.
            IsEntryFocused = e.IsFocused;
        }
    }
}
