/*
 * A StackLayout whose children come from its XAML part, with one bindable property that lets a
 * containing view pass in a second object separately from this view's own BindingContext.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.CategoryQuestions
{
    public partial class ChartButtonsView : StackLayout
    {
        /// <summary>
        /// Holds any object, starting as null; with OneWay as the default mode, a binding only
        /// pushes values from its source into this view.
        /// </summary>
        public static BindableProperty ChartParentBindingContextProperty = BindableProperty.Create(propertyName: nameof(ChartParentBindingContext),
                                                                                        returnType: typeof(object),
                                                                                        declaringType: typeof(ChartButtonsView),
                                                                                        defaultValue: null,
                                                                                        defaultBindingMode: BindingMode.OneWay);

        public ChartButtonsView()
        {
            // Builds the children declared in the XAML part.
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes go through the bindable property, so XAML bindings and code share one
        /// stored value.
        /// </summary>
        public object ChartParentBindingContext
        {
            get
            {
                return GetValue(ChartParentBindingContextProperty);
            }
            set
            {
                SetValue(ChartParentBindingContextProperty, value);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
