/*
 * A popup page that places its `info` element inside the `absolute` layout at a rectangle given
 * through the bindable SetXY property. Setting SetXY runs the change callback, which either moves
 * `info` if the layout already holds it or adds it on first use. Bounds use no proportional flags,
 * so all four values are device-independent units.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupUnitInfo : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Xamarin.Forms calls the change callback only when the new value differs from the old
        /// one, so assigning the same rectangle twice does not reposition `info`.
        /// </summary>
        public static readonly BindableProperty SetXYProperty = BindableProperty.Create(propertyName: "SetXY",
                                                                                        returnType: typeof(Rectangle),
                                                                                        declaringType: typeof(PopupUnitInfo),
                                                                                        defaultValue: null,
                                                                                        BindingMode.OneWay,
                                                                                        null, (bindable, oldvalue, newvalue) =>
                                                                                            {
                                                                                                PopupUnitInfo AbsoluteLayout = (bindable as PopupUnitInfo);
                                                                                                // The first assignment adds `info` to the layout,
                                                                                                // and later ones only update its bounds, so it is
                                                                                                // never added twice.
                                                                                                if (AbsoluteLayout.absolute.Children.Contains(AbsoluteLayout.info))
                                                                                                {
                                                                                                    // The local variable named AbsoluteLayout hides the
                                                                                                    // Xamarin.Forms type, so these static calls need the
                                                                                                    // global:: prefix. Setting the flags to None makes a
                                                                                                    // value such as (10, 20, 200, 100) mean x 10, y 20,
                                                                                                    // width 200 and height 100 in units, not fractions
                                                                                                    // of the layout.
                                                                                                    global::Xamarin.Forms.AbsoluteLayout.SetLayoutFlags(AbsoluteLayout.info, AbsoluteLayoutFlags.None);
                                                                                                    global::Xamarin.Forms.AbsoluteLayout.SetLayoutBounds(AbsoluteLayout.info, (Rectangle)newvalue);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    AbsoluteLayout.absolute.Children.Add(AbsoluteLayout.info, (Rectangle)newvalue, AbsoluteLayoutFlags.None);
                                                                                                }
                                                                                            }, null, null, null);

        public PopupUnitInfo()
        {
            // This builds the XAML elements `absolute` and `info` that the SetXY callback works
            // on.
            InitializeComponent();
        }

        public Rectangle SetXY
        {
            get { return (Rectangle)GetValue(SetXYProperty); }
            set { SetValue(SetXYProperty, value); }
        }
    }
}
