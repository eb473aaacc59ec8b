/*
 * Defines a XAML-compiled content view that exposes one extra bindable object, separate from its
 * own binding context, which XAML can set or bind on each instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ContactsSingleItemView : ContentView
  {
    public ContactsSingleItemView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Defaults to null and binds one-way, so changes flow from the source into this view only.
    /// </summary>
    public static readonly BindableProperty ParentBindingContextProperty = BindableProperty.Create("ParentBindingContext", typeof(object), typeof(ContactsSingleItemView), null, BindingMode.OneWay);

    public object ParentBindingContext
    {
      get { return GetValue(ParentBindingContextProperty); }
      set { SetValue(ParentBindingContextProperty, value); }
    }
  }
}
