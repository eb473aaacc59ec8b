/*
 * Wraps a XAML layout around one string property, MessageText, that defaults to empty and binds
 * two-way by default.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommonNoteControl : ContentView
	{
		public static readonly BindableProperty MessageTextProperty = BindableProperty.Create(nameof(MessageText),
			typeof(string), typeof(CommonNoteControl), string.Empty, BindingMode.TwoWay);

		public CommonNoteControl()
		{
			this.InitializeComponent();
			// Making the control its own binding context lets paths in its XAML resolve
			// MessageText on this control rather than on an inherited context.
			this.BindingContext = this;
		}

		public string MessageText
		{
			get { return (string)GetValue(MessageTextProperty); }
			set { SetValue(MessageTextProperty, value); }
		}
	}
}
