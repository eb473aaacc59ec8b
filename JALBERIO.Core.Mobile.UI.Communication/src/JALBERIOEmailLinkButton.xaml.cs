/*
 * A Xamarin.Forms button that opens an email compose link built from three bindable properties:
 * recipient address, subject and body. TextDisplay mirrors the address, and changes to the address
 * or subject raise a change notice for it. On click the handler asks the Xamarin.Essentials
 * Launcher whether the Outlook compose scheme can be opened and sends the values there; otherwise
 * it falls back to a mailto link.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Core.Mobile.UI.Communication
{
    public partial class JALBERIOEmailLinkButton : Button
    {
        public JALBERIOEmailLinkButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Changing the address raises a TextDisplay notice, since that getter reads this property.
        /// </summary>
        public static BindableProperty ToEmailAddressProperty = BindableProperty.Create(
        propertyName: nameof(ToEmailAddress),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOEmailLinkButton),
        defaultValue: default(string),
        propertyChanged: (sender, oldValue, newValue) =>
        {
            ((JALBERIOEmailLinkButton)sender).OnPropertyChanged(nameof(TextDisplay));
        });

        public string ToEmailAddress
        {
            set => SetValue(ToEmailAddressProperty, value);
            get => (string)GetValue(ToEmailAddressProperty);
        }

        /// <summary>
        /// Changing the subject also raises a TextDisplay notice, though TextDisplay reads only the
        /// address.
        /// </summary>
        public static BindableProperty EmailSubjectProperty = BindableProperty.Create(
        propertyName: nameof(EmailSubject),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOEmailLinkButton),
        defaultValue: default(string),
        propertyChanged: (sender, oldValue, newValue) =>
        {
            ((JALBERIOEmailLinkButton)sender).OnPropertyChanged(nameof(TextDisplay));
        });

        public string EmailSubject
        {
            set => SetValue(EmailSubjectProperty, value);
            get => (string)GetValue(EmailSubjectProperty);
        }

        /// <summary>
        /// Body changes raise no TextDisplay notice; the body is read only when the link is built.
        /// </summary>
        public static BindableProperty EmailBodyProperty = BindableProperty.Create(
        propertyName: nameof(EmailBody),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOEmailLinkButton),
        defaultValue: default(string));

        public string EmailBody
        {
            set => SetValue(EmailBodyProperty, value);
            get => (string)GetValue(EmailBodyProperty);
        }

        public static BindableProperty TextDisplayProperty = BindableProperty.Create(
        propertyName: nameof(TextDisplay),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOEmailLinkButton),
        defaultValue: default(string));

        /// <summary>
        /// Reads ToEmailAddressProperty directly, so it is null until an address is set.
        /// </summary>
        public string TextDisplay => (string)GetValue(ToEmailAddressProperty);

        /// <summary>
        /// First checks to see if the user has outlook configured and launches it if so.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        async void Handle_Clicked(object sender, System.EventArgs e)
        {
            if(await Launcher.CanOpenAsync("ms-outlook://compose"))
            {
                await Launcher.OpenAsync(new Uri($"ms-outlook://compose?to={ToEmailAddress}&subject={EmailSubject}&body={EmailBody}"));
            }
            else
            {
                await Launcher.OpenAsync(new Uri($"mailto:{ToEmailAddress}?subject={EmailSubject}&body={EmailBody}"));
            }
        }
    }
}
