/*
 * A ViewCell with an extra bindable ParentBindingContext property that can hold any object and is
 * null by default. It gives a cell's template somewhere to bind an object other than the cell's
 * own item.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    public class ParentBindableViewCell : ViewCell
    {
        public static BindableProperty ParentBindingContextProperty =
            BindableProperty.Create("ParentBindingContext", typeof(object), typeof(ParentBindableViewCell));

        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }
    }
}
