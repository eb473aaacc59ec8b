/*
 * Content view that exposes a bindable ParentBindingContext slot, separate from its own
 * BindingContext, which defaults to null and binds two-way.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BaseParentBindableView : ContentView
	{
		public BaseParentBindableView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Two-way by default, so a binding with no explicit mode also pushes values set on the
		/// view back to its source.
		/// </summary>
		public static BindableProperty ParentBindingContextProperty =
			BindableProperty.Create(
				propertyName: "ParentBindingContext",
				returnType: typeof(object),
				declaringType: typeof(BaseParentBindableView),
				defaultValue: default(object),
				defaultBindingMode: BindingMode.TwoWay);

		public object ParentBindingContext
		{
			get { return GetValue(ParentBindingContextProperty); }
			set { SetValue(ParentBindingContextProperty, value); }
		}
	}
}
