/*
 * A Xamarin.Forms content view that holds product details as bindable properties: a warranty flag
 * and four texts for the serial number, model number, ship date and install date. A parent page
 * binds its data to these properties. The XAML template reads the same properties through the
 * content's binding context, which the constructor sets. Values therefore pass from the parent's
 * context, through this control, into its child views.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductInfoView : ContentView
    {
        /// <summary>
        /// Defaults to false and binds one way, so the control takes this flag from its source and
        /// never writes it back.
        /// </summary>
        public static readonly BindableProperty IsWarrantyInfoAvailableProperty = BindableProperty.Create(propertyName: "IsWarrantyInfoAvailable", returnType: typeof(bool), declaringType: typeof(ProductInfoView), defaultValue: default(bool), defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// These four text properties default to an empty string rather than null. They bind two
        /// way by default, so a change to the property made inside the template is written back to
        /// the parent's source unless that binding states another mode.
        /// </summary>
        public static readonly BindableProperty SerialNumberTextProperty = BindableProperty.Create(propertyName: "SerialNumberText", returnType: typeof(string), declaringType: typeof(ProductInfoView), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ModelNumberTextProperty = BindableProperty.Create(propertyName: "ModelNumberText", returnType: typeof(string), declaringType: typeof(ProductInfoView), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ShipDateTextProperty = BindableProperty.Create(propertyName: "ShipDateText", returnType: typeof(string), declaringType: typeof(ProductInfoView), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty InstallDateTextProperty = BindableProperty.Create(propertyName: "InstallDateText", returnType: typeof(string), declaringType: typeof(ProductInfoView), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);

        public ProductInfoView()
        {
            // Content is built from the XAML only in this call, so setting its binding context has
            // to come after it.
            this.InitializeComponent();
            // The template's bindings name this view's own properties, so the view's content takes
            // the view as its context, and the expanded content inherits it through the Expander's template.
            // Bindings that a parent puts on this control's properties then resolve against
            // the parent's context.
            this.Content.BindingContext = this;
        }

        public bool IsWarrantyInfoAvailable
        {
            // Each wrapper only calls GetValue or SetValue. Bindings and styles set the value
            // through the bindable property and skip these accessors, so logic added here would
            // not run for them.
            get { return (bool)base.GetValue(ProductInfoView.IsWarrantyInfoAvailableProperty); }
            set { base.SetValue(ProductInfoView.IsWarrantyInfoAvailableProperty, value); }
        }
        public string SerialNumberText
        {
            get { return (string)base.GetValue(ProductInfoView.SerialNumberTextProperty); }
            set { base.SetValue(ProductInfoView.SerialNumberTextProperty, value); }
        }
        public string ModelNumberText
        {
            get { return (string)base.GetValue(ProductInfoView.ModelNumberTextProperty); }
            set { base.SetValue(ProductInfoView.ModelNumberTextProperty, value); }
        }
        public string ShipDateText
        {
            get { return (string)base.GetValue(ProductInfoView.ShipDateTextProperty); }
            set { base.SetValue(ProductInfoView.ShipDateTextProperty, value); }
        }
        public string InstallDateText
        {
            get { return (string)base.GetValue(ProductInfoView.InstallDateTextProperty); }
            set { base.SetValue(ProductInfoView.InstallDateTextProperty, value); }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
