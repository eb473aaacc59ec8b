/*
 * A reusable phone button that dials a number through a lazily built command. On iOS it uses a
 * platform dialer service, and elsewhere it uses Xamarin.Essentials. Any dialing failure is turned
 * into the OnNumberInvalid event.
 */
using System;
using System.Windows.Input;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelephoneButtonControl : ContentView
    {
        public static readonly BindableProperty PhoneProperty = BindableProperty.Create(nameof(Phone), typeof(string), typeof(string), string.Empty, BindingMode.TwoWay);

        private ICommand _CallCommand;

        public event EventHandler OnNumberInvalid;

        public TelephoneButtonControl()
        {
            InitializeComponent();

            // Pointing the binding context at itself lets the control's XAML bind to its own Phone
            // and CallCommand instead of the page's context.
            BindingContext = this;
        }

        public string Phone
        {
            get => (string)GetValue(PhoneProperty);
            set => SetValue(PhoneProperty, value);
        }

        /// <summary>
        /// Built on first read and then cached; the command parameter is the number to dial.
        /// </summary>
        public ICommand CallCommand => _CallCommand ?? (_CallCommand = new Command<string>(async (string value) =>
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    await DependencyService.Get<IPhoneDialerService>().OpenPhoneDialer(value);
                    return;
                }

                PhoneDialer.Open(value);
            }
            catch (Exception)
            {
                // Failures from either dialer are reported here, with a null sender.
                OnNumberInvalid?.Invoke(null, new EventArgs());
            }
        }));
    }
}
