/*
 * Extends the Xamarin.Forms progress bar with two bindable colour properties, ProgressColor and
 * BarColor. Each defaults to Color.Default and binds two-way unless a binding says otherwise. The
 * CLR properties only wrap GetValue and SetValue on their static BindableProperty fields, so
 * bindings, styles and direct assignments all share one stored value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Core.Mobile.UI.ProgressBar
{
    /// <summary>
    /// JALBERIO ProgressBar
    /// </summary>
    public class JALBERIOProgressBar : Xamarin.Forms.ProgressBar
    {
        /// <summary>
        /// Bindable Propery - ProgressColor
        /// </summary>
        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(
           propertyName: "ProgressColor",
           returnType: typeof(Color),
           declaringType: typeof(JALBERIOProgressBar),
           defaultValue: Color.Default,
           defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Gets/Sets progress color
        /// </summary>
        public Color ProgressColor
        {
            // The cast holds because the property was registered with returnType Color.
            get => (Color)GetValue(ProgressColorProperty);
            // Going through SetValue lets a two-way binding on ProgressColor push the new colour
            // back to its source.
            set => SetValue(ProgressColorProperty, value);
        }

        /// <summary>
        /// Bindable Propery - BarColor
        /// </summary>
        public static readonly BindableProperty BarColorProperty = BindableProperty.Create(
          propertyName: "BarColor",
          returnType: typeof(Color),
          declaringType: typeof(JALBERIOProgressBar),
          defaultValue: Color.Default,
          defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Gets/Sets bar color
        /// </summary>
        public Color BarColor
        {
            get => (Color)GetValue(BarColorProperty);
            // Same storage pattern as ProgressColor, keyed by BarColorProperty instead.
            set => SetValue(BarColorProperty, value);
        }
    }
}
