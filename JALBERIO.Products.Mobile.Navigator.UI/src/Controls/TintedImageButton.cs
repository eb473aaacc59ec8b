/*
 * Adds a bindable TintColor property to ImageButton with a default of black; the property only
 * stores the color and does not recolor anything itself.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    using Xamarin.Forms;

    public class TintedImageButton : ImageButton
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create("TintColor", typeof(Color), typeof(TintedImageButton), Color.Black);

        public Color TintColor
        {
            get => (Color)this.GetValue(TintedImageButton.TintColorProperty);

            set => this.SetValue(TintedImageButton.TintColorProperty, value);
        }
    }
}
