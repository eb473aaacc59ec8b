/*
 * A ContentView that composes an email from three bindable string properties and hands it to the
 * operating system. The constructor makes the control its own binding context, so its XAML binds
 * directly to these properties and to SendEmailCommand. The command is built once on first read
 * and cached. When it runs, it escapes subject and body, then opens an Outlook compose URI if that
 * URI can be opened and the platform is not Android, or otherwise a URI built from the general
 * mail constants.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using JALBERIO.Products.Mobile.Navigator.Business.Util;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailButtonControl : ContentView
    {
        public static readonly BindableProperty ToEmailAddressProperty = BindableProperty.Create(propertyName: "ToEmailAddress",
                returnType: typeof(string), declaringType: typeof(EmailButtonControl), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty EmailBodyProperty = BindableProperty.Create(propertyName: "EmailBody", returnType: typeof(string),
                declaringType: typeof(string), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty EmailSubjectProperty = BindableProperty.Create(propertyName: "EmailSubject", returnType: typeof(string),
                declaringType: typeof(string), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);

        private ICommand _sendEmailCommand;

        public EmailButtonControl()
        {
            InitializeComponent();
            // Bindings inside the control's XAML resolve against the control's own properties
            // rather than against any page view model.
            this.BindingContext = this;
        }
        public string ToEmailAddress
        {
            get => (string)GetValue(ToEmailAddressProperty);
            set => SetValue(ToEmailAddressProperty, value);
        }

        public string EmailBody
        {
            get => (string)GetValue(EmailBodyProperty);
            set => SetValue(EmailBodyProperty, value);
        }

        public string EmailSubject
        {
            get => (string)GetValue(EmailSubjectProperty);
            set => SetValue(EmailSubjectProperty, value);
        }

        public ICommand SendEmailCommand
        {
            get
            {
                // Created lazily and stored, so every read returns the same command instance.
                if (_sendEmailCommand == null)
                {
                    // The command parameter is received but never read; only the three properties
                    // shape the message.
                    _sendEmailCommand = new Command<string>(async (value) =>
                    {
                        // Percent-encodes the text, so "Hi there" becomes "Hi%20there", and a null
                        // subject is treated as empty.
                        var subject = Uri.EscapeDataString(EmailSubject ?? string.Empty);
                        var body = Uri.EscapeDataString(EmailBody ?? string.Empty);
                        // The address is inserted as given, without escaping.
                        var toAddress = ToEmailAddress;

                        // CanOpenAsync is awaited on every platform, but on Android the condition
                        // is false regardless of its result.
                        if (await Launcher.CanOpenAsync(GlobalConstants.DocumentConstants.MSOutlookCompose) && Device.RuntimePlatform != Device.Android)
                        {
                            // Address, subject and body are concatenated, with subject and body
                            // escaped, so empty properties produce an empty field rather than
                            // being left out.
                            await Launcher.OpenAsync(GlobalConstants.DocumentConstants.MSOutlookCompose + GlobalConstants.DocumentConstants.MSOutlookMailTo + toAddress
                                + GlobalConstants.DocumentConstants.MSOutlookMailSubject + subject + GlobalConstants.DocumentConstants.MailBody + body);
                        }
                        else
                        {
                            // Fallback for Android or when the Outlook URI cannot be opened; it
                            // uses the same escaped subject and body.
                            await Launcher.OpenAsync(GlobalConstants.DocumentConstants.MailTo + toAddress + GlobalConstants.DocumentConstants.MailSubject + subject + GlobalConstants.DocumentConstants.MailBody + body);
                        }
                    });
                }

                return _sendEmailCommand;
            }
        }
    }
}
