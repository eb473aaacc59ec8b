/*
 * Extends Frame with six bindable settings for shadow and depth: five floats and one bool. Each is
 * a static BindableProperty paired with a property wrapper that reads and writes through GetValue
 * and SetValue. The class itself only stores these values, and nothing here reads them to change
 * drawing or layout. Its own content comes from compiled XAML loaded in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShadowFrame : Frame
    {
        public ShadowFrame()
        {
            // Builds the elements declared in the XAML, and property values set on the root in
            // markup are applied during this call.
            InitializeComponent();

        }

        /// <summary>
        /// Defaults to 0.3. Like every property here, it binds TwoWay by default, so a binding with
        /// no explicit Mode also writes changes made on the control back to its source.
        /// </summary>
        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(propertyName: "Elevation",
                                 returnType: typeof(float),
                                 declaringType: typeof(ShadowFrame),
                                 defaultValue: 0.3f,
                                 defaultBindingMode: BindingMode.TwoWay);

        public float Elevation
        {
            // The cast unboxes the stored object, which holds a float because the property was
            // created with returnType float.
            get => (float)GetValue(ElevationProperty);
            set => SetValue(ElevationProperty, value);
        }

        /// <summary>
        /// Defaults to 0.0, while SetZ below defaults to 0.1, so an unset frame reports different
        /// values for the two.
        /// </summary>
        public static readonly BindableProperty TranslationZProperty =
            BindableProperty.Create(propertyName: "TranslationZ",
                                 returnType: typeof(float),
                                 declaringType: typeof(ShadowFrame),
                                 defaultValue: 0.0f,
                                 defaultBindingMode: BindingMode.TwoWay);

        public float TranslationZ
        {
            get => (float)GetValue(TranslationZProperty);
            set => SetValue(TranslationZProperty, value);
        }

        public static readonly BindableProperty SetZProperty =
            BindableProperty.Create(propertyName: "SetZ",
                                 returnType: typeof(float),
                                 declaringType: typeof(ShadowFrame),
                                 defaultValue: 0.1f,
                                 defaultBindingMode: BindingMode.TwoWay);

        public float SetZ
        {
            get => (float)GetValue(SetZProperty);
            set => SetValue(SetZProperty, value);
        }

        /// <summary>
        /// Named for iOS, with a default opacity of 0.8 and, just below, a default shadow radius of
        /// 1.
        /// </summary>
        public static readonly BindableProperty IOSOpacityProperty =
            BindableProperty.Create(propertyName: "IOSOpacity",
                                 returnType: typeof(float),
                                 declaringType: typeof(ShadowFrame),
                                 defaultValue: 0.8f,
                                 defaultBindingMode: BindingMode.TwoWay);

        public float IOSOpacity
        {
            get => (float)GetValue(IOSOpacityProperty);
            set => SetValue(IOSOpacityProperty, value);
        }

        public static readonly BindableProperty IOSShadowRadiusProperty =
            BindableProperty.Create(propertyName: "IOSShadowRadius",
                                 returnType: typeof(float),
                                 declaringType: typeof(ShadowFrame),
                                 defaultValue: 1f,
                                 defaultBindingMode: BindingMode.TwoWay);

        public float IOSShadowRadius
        {
            get => (float)GetValue(IOSShadowRadiusProperty);
            set => SetValue(IOSShadowRadiusProperty, value);
        }

        /// <summary>
        /// The only bool setting, with a default of true, so a ShadowFrame reports ApplyCustomFrame
        /// as true until it is set otherwise.
        /// </summary>
        public static readonly BindableProperty ApplyCustomFrameProperty =
    BindableProperty.Create(propertyName: "ApplyCustomFrame",
                         returnType: typeof(bool),
                         declaringType: typeof(ShadowFrame),
                         defaultValue: true,
                         defaultBindingMode: BindingMode.TwoWay);

        public bool ApplyCustomFrame
        {
            get => (bool)GetValue(ApplyCustomFrameProperty);
            set => SetValue(ApplyCustomFrameProperty, value);
        }
    }
}
