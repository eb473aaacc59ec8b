/*
 * Extends the standard Forms search bar with four extra color settings: entry field background,
 * entry field border, search icon and cancel button text. Each setting is a bindable property
 * registered on this type with a white default and two-way binding. Each plain property is a thin
 * wrapper over GetValue and SetValue. Because of this, XAML, styles and bindings can all set the
 * colors through the same bindable property system.
 */
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.SearchBar
{
    public class JALBERIOSearchBar : Xamarin.Forms.SearchBar
    {
        /// <summary>
        /// TwoWay becomes the default mode for bindings to this property, so a binding that names
        /// no mode also writes changes made on the control back to its source.
        /// </summary>
        public static BindableProperty EntryFieldBackgroundColorProperty = BindableProperty.Create
        (
              "EntryFieldBackgroundColor"
            , typeof(Color)
            , typeof(JALBERIOSearchBar)
            , Color.White
            , BindingMode.TwoWay
        );

        public static BindableProperty EntryFieldBorderColorProperty = BindableProperty.Create
        (
              "EntryFieldBorderColor"
            , typeof(Color)
            , typeof(JALBERIOSearchBar)
            , Color.White
            , BindingMode.TwoWay
        );

        public static BindableProperty EntryFieldIconColorProperty = BindableProperty.Create
        (
              "EntryFieldIconColor"
            , typeof(Color)
            , typeof(JALBERIOSearchBar)
            , Color.White
            , BindingMode.TwoWay
        );

public static BindableProperty CancelButtonTextColorProperty = BindableProperty.Create
        (
              "CancelButtonTextColor"
            , typeof(Color)
            , typeof(JALBERIOSearchBar)
            , Color.White
            , BindingMode.TwoWay
        );

        /// <summary>
        /// The getter casts the stored object back to Color. SetValue goes through the bindable
        /// property system, so bindings and change notifications see each new value.
        /// </summary>
        public Color EntryFieldBackgroundColor
        {
            get { return (Color)GetValue(JALBERIOSearchBar.EntryFieldBackgroundColorProperty); }
            set { SetValue(EntryFieldBackgroundColorProperty, value); }
        }

        public Color EntryFieldBorderColor
        {
            get { return (Color)GetValue(JALBERIOSearchBar.EntryFieldBorderColorProperty); }
            set { SetValue(EntryFieldBorderColorProperty, value); }
        }

        public Color EntryFieldIconColor
        {
            get { return (Color)GetValue(JALBERIOSearchBar.EntryFieldIconColorProperty); }
            set { SetValue(EntryFieldIconColorProperty, value); }
        }

        public Color CancelButtonTextColor
        {
            get { return (Color)GetValue(JALBERIOSearchBar.CancelButtonTextColorProperty); }
            set { SetValue(CancelButtonTextColorProperty, value); }
        }
    }
}
