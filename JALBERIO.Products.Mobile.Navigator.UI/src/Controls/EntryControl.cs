/*
 * Composes an Entry and an icon label inside a bordered Frame, with a validation label beneath
 * them. Its own bindable properties reach the inner views through bindings whose source is the
 * control itself. Text is two-way both outward and to the inner Entry, so typing updates Text and
 * runs OnValidationChanged. That handler sets the message's visibility from ShowMessages,
 * ValidationMessage and IsValid. OnIconChanged does the same for the icon from ShowIcon and Icon.
 * IsValid checks the text against the pattern chosen by ValidationRegex.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Bordered entry with an optional icon button and a validation message shown under it when
    /// ShowMessages is on and the text fails ValidationRegex.
    /// </summary>
    public class EntryControl : ContentView
    {
        /// <summary>
        /// This is two-way by default, so a page binding writes typed text back to its source.
        /// Every change, including each keystroke, runs validation again.
        /// </summary>
        public static readonly BindableProperty TextProperty =
                                                            BindableProperty.Create(nameof(Text), typeof(string),
                                                                typeof(EntryControl), null, BindingMode.TwoWay, propertyChanged: OnValidationChanged);

        public static readonly BindableProperty PlaceHolderProperty =
                                                            BindableProperty.Create(nameof(PlaceHolder), typeof(string),
                                                                typeof(EntryControl));

        public static readonly BindableProperty PlaceholderColorProperty =
                                                            BindableProperty.Create(nameof(PlaceholderColor), typeof(Color),
                                                                typeof(EntryControl), Color.Default);

        public static readonly BindableProperty TextColorProperty =
                                                            BindableProperty.Create(nameof(TextColor), typeof(Color),
                                                                typeof(EntryControl), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
                                                            BindableProperty.Create(nameof(BorderColor), typeof(Color),
                                                                typeof(EntryControl), Color.Default);

        /// <summary>
        /// The property name is KeyboardType, and that is the name the inner Entry's binding uses.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
                                                            BindableProperty.Create(nameof(KeyboardType), typeof(Keyboard),
                                                                typeof(EntryControl), Keyboard.Default);

        public static readonly BindableProperty IsPasswordProperty =
                                                            BindableProperty.Create(nameof(IsPassword), typeof(bool),
                                                                typeof(EntryControl), false);

        /// <summary>
        /// Icon and ShowIcon share OnIconChanged, so the icon shows only when both allow it.
        /// </summary>
        public static readonly BindableProperty IconProperty =
                                                            BindableProperty.Create(nameof(Icon), typeof(string),
                                                                typeof(EntryControl), null, propertyChanged: OnIconChanged);

        /// <summary>
        /// The default is true, but the icon label starts hidden and stays hidden until Icon is
        /// set.
        /// </summary>
        public static readonly BindableProperty ShowIconProperty =
                                                            BindableProperty.Create(nameof(ShowIcon), typeof(bool),
                                                                typeof(EntryControl), true, propertyChanged: OnIconChanged);

        /// <summary>
        /// This is bound to the icon's tap recognizer. When it is null, a tap does nothing.
        /// </summary>
        public static readonly BindableProperty IconCommandProperty =
                                                            BindableProperty.Create(nameof(IconCommand), typeof(ICommand),
                                                                typeof(EntryControl));

        /// <summary>
        /// The default is true, but the message label starts hidden. It is first evaluated when a
        /// change handler runs, because a default value raises no propertyChanged.
        /// </summary>
        public static readonly BindableProperty ShowMessagesProperty =
                                                            BindableProperty.Create(nameof(ShowMessages), typeof(bool),
                                                                typeof(EntryControl), true, propertyChanged: OnValidationChanged);

        /// <summary>
        /// This has no change handler, so changing only the message does not update its visibility.
        /// That waits for the next change to Text, ShowMessages, ValidationRegex or AllowNullValue.
        /// </summary>
        public static readonly BindableProperty ValidationMessageProperty =
                                                            BindableProperty.Create(nameof(ValidationMessage), typeof(string),
                                                                typeof(EntryControl));

        /// <summary>
        /// Default accepts any non-empty text.
        /// </summary>
        public static readonly BindableProperty ValidationRegexProperty =
                                                            BindableProperty.Create(nameof(ValidationRegex), typeof(RegexEnum),
                                                                typeof(EntryControl), RegexEnum.Default, propertyChanged: OnValidationChanged);

        /// <summary>
        /// The default is false, so empty text counts as invalid.
        /// </summary>
        public static readonly BindableProperty AllowNullValueProperty =
                                                            BindableProperty.Create(nameof(AllowNullValue), typeof(bool),
                                                                typeof(EntryControl), false, propertyChanged: OnValidationChanged);

        /// <summary>
        /// These are kept as fields so the static change handlers can reach them through the
        /// instance.
        /// </summary>
        private readonly Label icon;
        private readonly Label message;

        public EntryControl()
        {
            // FillAndExpand lets the text take the row's spare width, which pushes the icon to the
            // right end.
            var entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
            // This binding is two-way to the control's own Text, which is two-way to the outside,
            // so edits flow through to the bound source.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(PlaceHolder), source: this));
            entry.SetBinding(Entry.PlaceholderColorProperty, new Binding(nameof(PlaceholderColor), source: this));
            entry.SetBinding(Entry.TextColorProperty, new Binding(nameof(TextColor), source: this));
            entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(KeyboardType), source: this));
            entry.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));

            // The label starts hidden, and OnIconChanged controls its visibility from then on. The
            // Icon text is drawn in the FontAwesomeSolid font family.
            icon = new Label { FontFamily = "FontAwesomeSolid", VerticalOptions = LayoutOptions.Center, IsVisible = false };
            icon.SetBinding(Label.TextProperty, new Binding(nameof(Icon), source: this));
            // The icon shares TextColor with the entry text.
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(IconCommand), source: this));
            icon.GestureRecognizers.Add(tap);

            // A transparent background and no shadow leave only the border line. The padding is 10
            // on the left and right and 0 on the top and bottom.
            var border = new Frame
            {
                Padding = new Thickness(10, 0),
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { entry, icon } }
            };
            border.SetBinding(Frame.BorderColorProperty, new Binding(nameof(BorderColor), source: this));

            message = new Label { IsVisible = false };
            message.SetBinding(Label.TextProperty, new Binding(nameof(ValidationMessage), source: this));
            // The colour comes from the dynamic resource keyed "Error", so it follows that
            // resource if it changes at runtime.
            message.SetDynamicResource(Label.TextColorProperty, "Error");

            // A spacing of 2 keeps the message close under the border.
            Content = new StackLayout { Spacing = 2, Children = { border, message } };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Keyboard KeyboardType
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool ShowIcon
        {
            get => (bool)GetValue(ShowIconProperty);
            set => SetValue(ShowIconProperty, value);
        }

        public ICommand IconCommand
        {
            get => (ICommand)GetValue(IconCommandProperty);
            set => SetValue(IconCommandProperty, value);
        }

        public bool ShowMessages
        {
            get => (bool)GetValue(ShowMessagesProperty);
            set => SetValue(ShowMessagesProperty, value);
        }

        public string ValidationMessage
        {
            get => (string)GetValue(ValidationMessageProperty);
            set => SetValue(ValidationMessageProperty, value);
        }

        public RegexEnum ValidationRegex
        {
            get => (RegexEnum)GetValue(ValidationRegexProperty);
            set => SetValue(ValidationRegexProperty, value);
        }

        public bool AllowNullValue
        {
            get => (bool)GetValue(AllowNullValueProperty);
            set => SetValue(AllowNullValueProperty, value);
        }

        /// <summary>
        /// Empty text is valid only when AllowNullValue is set; other text must match the pattern
        /// of ValidationRegex (Default accepts anything).
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Null and empty text are treated alike.
                if (string.IsNullOrEmpty(Text))
                {
                    return AllowNullValue;
                }
                switch (ValidationRegex)
                {
                    // Allows letters from any script and spaces only. For example, "José Ruiz"
                    // passes and "R2" fails.
                    case RegexEnum.Characters: return Regex.IsMatch(Text, @"^[\p{L} ]+$");
                    // Allows ASCII digits only, with no sign or decimal point, so "-5" and "1.5"
                    // both fail.
                    case RegexEnum.Numbers: return Regex.IsMatch(Text, @"^[0-9]+$");
                    case RegexEnum.Email: return Regex.IsMatch(Text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
                    // Allows an optional leading plus, then only digits, spaces, parentheses and
                    // hyphens. For example, "+1 (23) 45-6" passes and any letter fails.
                    case RegexEnum.PhoneNumber: return Regex.IsMatch(Text, @"^\+?[0-9 ()\-]+$");
                    default: return true;
                }
            }
        }

        private static void OnValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (EntryControl)bindable;
            // The message shows only when all three conditions hold. For example, with
            // ShowMessages on, a message set and Numbers chosen, typing "abc" shows it. Clearing
            // the text also shows it, unless AllowNullValue is set.
            control.message.IsVisible = control.ShowMessages && !string.IsNullOrEmpty(control.ValidationMessage) && !control.IsValid;
        }

        private static void OnIconChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (EntryControl)bindable;
            // An empty Icon hides the label even when ShowIcon is true.
            control.icon.IsVisible = control.ShowIcon && !string.IsNullOrEmpty(control.Icon);
        }
    }
}
