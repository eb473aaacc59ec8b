/*
 * A Xamarin.Forms button that dials a phone number through a tel: link, optionally followed by an
 * extension sent either after automatic pauses or after a wait. Changes to the number, extension
 * or dial mode raise a change notice for TextDisplay, which shows the number plus any extension as
 * display text. The constructor sets the dial mode to Pause after InitializeComponent. The click
 * handler reads the number, extension and mode at click time, builds the link and passes it to the
 * Xamarin.Essentials Launcher.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Core.Mobile.UI.Communication
{
    public partial class JALBERIOTelephoneLinkButton : Button
    { 
        public JALBERIOTelephoneLinkButton()
        {
            InitializeComponent();
            // Set here so an extension is sent after pauses unless a page chooses Wait.
            ExtensionAutoDialType = PauseOrWait.Pause;
        }

        /// <summary>
        /// Changing the number raises a TextDisplay notice because TextDisplay concatenates this
        /// value.
        /// </summary>
        public static BindableProperty TelephoneNumberProperty = BindableProperty.Create(
        propertyName: nameof(TelephoneNumber),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOTelephoneLinkButton),
        defaultValue: default(string),
        propertyChanged: (sender, oldValue, newValue) =>
        {
            ((JALBERIOTelephoneLinkButton)sender).OnPropertyChanged(nameof(TextDisplay));
        });


        public string TelephoneNumber
        {
            set => SetValue(TelephoneNumberProperty, value);
            get => (string)GetValue(TelephoneNumberProperty);
        }

        /// <summary>
        /// A mode change raises a TextDisplay notice even though the display text does not include
        /// the mode.
        /// </summary>
        public static BindableProperty ExtensionAutoDialTypeProperty = BindableProperty.Create(
        propertyName: nameof(ExtensionAutoDialType),
        returnType: typeof(PauseOrWait),
        declaringType: typeof(JALBERIOTelephoneLinkButton),
        defaultValue: null,
        propertyChanged: (sender, oldValue, newValue) =>
        {
            ((JALBERIOTelephoneLinkButton)sender).OnPropertyChanged(nameof(TextDisplay));
        });


        public PauseOrWait ExtensionAutoDialType
        {
            set => SetValue(ExtensionAutoDialTypeProperty, value);
            get => (PauseOrWait)GetValue(ExtensionAutoDialTypeProperty);
        }

        /// <summary>
        /// A null or empty extension leaves both the display text and the dial link as the bare
        /// number.
        /// </summary>
        public static BindableProperty TelephoneExtensionProperty = BindableProperty.Create(
        propertyName: nameof(TelephoneExtension),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOTelephoneLinkButton),
        defaultValue: default(string),
        propertyChanged: (sender, oldValue, newValue) =>
        {
            ((JALBERIOTelephoneLinkButton)sender).OnPropertyChanged(nameof(TextDisplay));
        });

        public string TelephoneExtension
        {
            set => SetValue(TelephoneExtensionProperty, value);
            get => (string)GetValue(TelephoneExtensionProperty);
        }

        /// <summary>
        /// UI Display only
        /// </summary>
        public static BindableProperty TelephoneDescriptionProperty = BindableProperty.Create(
        propertyName: nameof(TelephoneDescription),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOTelephoneLinkButton),
        defaultValue: default(string));

        /// <summary>
        /// Neither TextDisplay nor the click handler reads this value.
        /// </summary>
        public string TelephoneDescription
        {
            set => SetValue(TelephoneDescriptionProperty, value);
            get => (string)GetValue(TelephoneDescriptionProperty);
        }

        public static BindableProperty TextDisplayProperty = BindableProperty.Create(
        propertyName: nameof(TextDisplay),
        returnType: typeof(string),
        declaringType: typeof(JALBERIOTelephoneLinkButton),
        defaultValue: default(string));

        /// <summary>
        /// Number 5551234 with extension 12 displays as "5551234 option 12". With no extension only
        /// the number is shown, and a null number with no extension yields an empty string.
        /// </summary>
        public string TextDisplay => (string)GetValue(TelephoneNumberProperty) + 
            (!string.IsNullOrEmpty((string)GetValue(TelephoneExtensionProperty)) ? " option " + (string)GetValue(TelephoneExtensionProperty) : "");

        /// <summary>
        /// The task from OpenAsync is discarded, so the handler returns without waiting for the
        /// dialer. Any mode other than Pause takes the semicolon branch.
        /// </summary>
        void Handle_Clicked(object sender, System.EventArgs e)
        {
            // Each comma is a dialer pause, so Pause builds "tel:5551234,,,12". Wait builds
            // "tel:5551234;12", where the dialer holds until the user confirms sending the digits.
            // With no extension the link is just "tel:5551234".
            _ = Launcher.OpenAsync(new Uri($"tel:{TelephoneNumber}{(!string.IsNullOrEmpty(TelephoneExtension) ? (ExtensionAutoDialType == PauseOrWait.Pause ? $",,,{TelephoneExtension}": $";{TelephoneExtension}") : "")}"));
        }
    }

    /// <summary>
    /// Pause maps to three commas and Wait to a semicolon when the dial string is built.
    /// </summary>
    public enum PauseOrWait { Pause, Wait }
}
