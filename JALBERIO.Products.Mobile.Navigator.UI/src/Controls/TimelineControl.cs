/*
 * Shows a timeline entry as three labels whose text comes from bindable string properties. Each
 * property's change callback casts the bindable object back to this control and copies the new
 * string into one named label built by the compiled XAML. Because of this, bindings or direct
 * assignments update the visible text with no other code. The labels must exist before any value
 * arrives, so the constructor runs InitializeComponent first.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineControl : ContentView
    {
        /// <summary>
        /// Feeds HeaderLabel. The default is an empty string, and OneWay mode means the control
        /// only receives values from its binding source.
        /// </summary>
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(
            /* propertyName: */nameof(HeaderText),
            /* returnType: */ typeof(string),
            /* declaringType: */ typeof(TimelineControl),
            /* defaultValue: */ defaultValue: string.Empty,
            /* defaultBindingMode: */ defaultBindingMode: BindingMode.OneWay,
            /* validateValue: */ null,
            /* propertyChanged: */new BindableProperty.BindingPropertyChangedDelegate((bindable, oldvalue, newvalue) =>
            {
                // The callback runs only when the new value differs from the old one. Until then,
                // the label keeps the text InitializeComponent gave it.
                var control = bindable as TimelineControl;
                control.HeaderLabel.Text = (string)newvalue;
            }));        

        /// <summary>
        /// Despite its name, this property writes into DescriptionLabel, not into a label named
        /// after a sub-header.
        /// </summary>
        public static readonly BindableProperty SubHeaderTextProperty = BindableProperty.Create(
            /* propertyName: */nameof(SubHeaderText),
            /* returnType: */ typeof(string),
            /* declaringType: */ typeof(TimelineControl),
            /* defaultValue: */ defaultValue: string.Empty,
            /* defaultBindingMode: */ defaultBindingMode: BindingMode.OneWay,
            /* validateValue: */ null,
            /* propertyChanged: */new BindableProperty.BindingPropertyChangedDelegate((bindable, oldvalue, newvalue) =>
            {
                var control = bindable as TimelineControl;
                control.DescriptionLabel.Text = (string)newvalue;
            }));       

        /// <summary>
        /// Feeds IndexLabel in the same way as the two properties above.
        /// </summary>
        public static readonly BindableProperty IndexTextProperty = BindableProperty.Create(
            /* propertyName: */nameof(IndexText),
            /* returnType: */ typeof(string),
            /* declaringType: */ typeof(TimelineControl),
            /* defaultValue: */ defaultValue: string.Empty,
            /* defaultBindingMode: */ defaultBindingMode: BindingMode.OneWay,
            /* validateValue: */ null,
            /* propertyChanged: */new BindableProperty.BindingPropertyChangedDelegate((bindable, oldvalue, newvalue) =>
            {
                var control = bindable as TimelineControl;
                control.IndexLabel.Text = (string)newvalue;
            }));

        /// <summary>
        /// The getters return the stored value through ToString, so with the empty-string default
        /// they yield an empty string. The setters go through SetValue, which makes the change
        /// callbacks above run.
        /// </summary>
        public string HeaderText { get { return GetValue(HeaderTextProperty).ToString(); } set { SetValue(HeaderTextProperty, value); } }
        public string SubHeaderText { get { return GetValue(SubHeaderTextProperty).ToString(); } set { SetValue(SubHeaderTextProperty, value); } }
        public string IndexText { get { return GetValue(IndexTextProperty).ToString(); } set { SetValue(IndexTextProperty, value); } }
        public TimelineControl()
        {
            // Creates HeaderLabel, DescriptionLabel and IndexLabel, which every change callback
            // writes into.
            InitializeComponent();
        }
    }
}
