/*
 * Shows a tile with a header, an icon and an optional eye icon, and passes taps on that eye icon
 * out to listeners. Each bindable property's change callback writes the new value straight into a
 * named child element from the XAML, so the getters and setters only move values through the
 * binding system. A value change on any property updates the view at once, whether it comes from a
 * binding or from code.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleTileControl : ContentView
    {
        /// <summary>
        /// The same string goes to both the text label and the SVG element, so switching
        /// IsSvgVisible changes how the icon is drawn without setting TileIcon again.
        /// </summary>
        public static readonly BindableProperty TileIconProperty =
            BindableProperty.Create(propertyName: "TileIcon",
                                    returnType: typeof(string),
                                    declaringType: typeof(SingleTileControl),
                                    defaultValue: string.Empty,
                                    defaultBindingMode: BindingMode.OneWay,
                                    validateValue: null,
                                    propertyChanged: (bindable, oldvalue, newvalue) =>
                                    {
                                        var control = bindable as SingleTileControl;
                                        control.TileIconLabel.Text = (string)newvalue;
                                        control.SvgImage.Text = (string)newvalue;
                                    });

        /// <summary>
        /// Only the header label's text follows this value; nothing else in the control reads it.
        /// </summary>
        public static readonly BindableProperty TileHeaderProperty =
            BindableProperty.Create(propertyName: "TileHeader",
                                    returnType: typeof(string),
                                    declaringType: typeof(SingleTileControl),
                                    defaultValue: string.Empty,
                                    defaultBindingMode: BindingMode.OneWay,
                                    validateValue: null,
                                    propertyChanged: (bindable, oldvalue, newvalue) =>
                                    {
                                        var control = bindable as SingleTileControl;
                                        control.HeaderLabel.Text = (string)newvalue;
                                    });

        /// <summary>
        /// The callback runs only when the value actually changes, so while the default true
        /// stands, the eye icon's starting visibility comes from the XAML markup.
        /// </summary>
        public static readonly BindableProperty IsEyeIconVisibleProperty =
            BindableProperty.Create(propertyName: "IsEyeIconVisible",
                                    returnType: typeof(bool),
                                    declaringType: typeof(SingleTileControl),
                                    defaultValue: true,
                                    defaultBindingMode: BindingMode.OneWay,
                                    validateValue: null,
                                    propertyChanged: (bindable, oldvalue, newvalue) =>
                                    {
                                        var control = bindable as SingleTileControl;
                                        control.EyeIcon.IsVisible = (bool)newvalue;
                                    });

        /// <summary>
        /// The label and the SVG are shown in opposite states, so exactly one icon form is visible
        /// after any change, for example true hides TileIconLabel and shows SvgImage. Because the
        /// default is false and the callback needs a change, the starting visibility of both comes
        /// from the XAML.
        /// </summary>
        public static readonly BindableProperty IsSvgVisibleProperty =
            BindableProperty.Create(propertyName: "IsSvgVisible",
                                    returnType: typeof(bool),
                                    declaringType: typeof(SingleTileControl),
                                    defaultValue: false,
                                    defaultBindingMode: BindingMode.OneWay,
                                    validateValue: null,
                                    propertyChanged: (bindable, oldvalue, newvalue) =>
                                    {
                                        var control = bindable as SingleTileControl;
                                        control.TileIconLabel.IsVisible = !(bool)newvalue;
                                        control.SvgImage.IsVisible = (bool)newvalue;
                                    });

        /// <summary>
        /// Raised from EyeTapped with that handler's sender and arguments, not with this control as
        /// the sender.
        /// </summary>
        public event EventHandler<EventArgs> EyeIconClickEvent;

        public SingleTileControl()
        {
            InitializeComponent();
        }

        public string TileIcon
        {
            get => (string)GetValue(TileIconProperty);
            set => SetValue(TileIconProperty, value);
        }

        public string TileHeader
        {
            get => (string)GetValue(TileHeaderProperty);
            set => SetValue(TileHeaderProperty, value);
        }

        public bool IsEyeIconVisible
        {
            get => (bool)GetValue(IsEyeIconVisibleProperty);
            set => SetValue(IsEyeIconVisibleProperty, value);
        }
        public bool IsSvgVisible
        {
            get => (bool)GetValue(IsSvgVisibleProperty);
            set => SetValue(IsSvgVisibleProperty, value);
        }

        private void EyeTapped(object sender, EventArgs e)
        {
            // With no subscribers the null-conditional call does nothing, so an unhandled tap is
            // simply dropped.
            EyeIconClickEvent?.Invoke(sender, e);
        }
    }
}
