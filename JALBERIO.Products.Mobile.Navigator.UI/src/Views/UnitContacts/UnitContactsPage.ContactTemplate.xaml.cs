/*
 * Builds in code the view for one unit contact and returns it as the root of a data template. The
 * view is an Expander whose header is a Material frame holding a two-column grid. The wide first
 * column shows the bound Description. The 30-unit second column stacks a round icon background, a
 * call-center glyph and two transparent buttons in the same cell. Whether the note button or the
 * telephone button is visible follows the bound Note value.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Communication;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Plugin.Toast;
using Sharpnado.MaterialFrame;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts
{
    public partial class UnitContactsPage : NavMasterContentPage, ISelfRegistration
    {
        private sealed partial class ContactTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                var headerFrame = new MaterialFrame
                {
                    Padding = new Thickness(18, 14, 18, 14),
                    Elevation = 5,
                };
                headerFrame.SetDynamicResource(MaterialFrame.LightThemeBackgroundColorProperty, "PrimaryVariant");
                headerFrame.SetValue(MaterialFrame.MaterialThemeProperty, MaterialFrame.Theme.Light);

                var grid = new Grid();
                // With only one star column, this one takes all width left after the fixed 30-unit
                // column. The weight of 100 matters only against other star columns.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

                var descriptionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                };
                descriptionLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                grid.Children.Add(descriptionLabel);

                var iconBackground = new BoxView
                {
                    CornerRadius = new CornerRadius(15),
                    WidthRequest = 30,
                };
                Grid.SetColumn(iconBackground, 1);
                iconBackground.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
                // Binding its height to its own WidthRequest keeps the box 30 by 30. With a corner
                // radius of half the width, it draws as a circle, so the radius must change with
                // the width.
                iconBackground.SetBinding(VisualElement.HeightRequestProperty, new Binding("WidthRequest", source: RelativeBindingSource.Self));
                grid.Children.Add(iconBackground);

                var iconLabel = new Label
                {
                    Margin = new Thickness(0, 0, 7, 0),
                    FontFamily = "IcoMoonV2",
                    HorizontalOptions = LayoutOptions.End,
                    InputTransparent = true,
                };
                Grid.SetColumn(iconLabel, 1);
                iconLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
                iconLabel.Text = SVGResources.CallCenterIcon;
                grid.Children.Add(iconLabel);

                var telephoneButton = new JALBERIOTelephoneLinkButton
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    HeightRequest = 30,
                    HorizontalOptions = LayoutOptions.End,
                };
                Grid.SetColumn(telephoneButton, 1);
                telephoneButton.SetValue(JALBERIOTelephoneLinkButton.ExtensionAutoDialTypeProperty, PauseOrWait.Wait);
                object reverseBoolConverter = null;
                // If there is no current application or no resource under that key, the variable
                // stays null. The cast then gives null, and the binding below uses Note without a
                // converter.
                Application.Current?.Resources.TryGetValue("reverseBoolConverter", out reverseBoolConverter);
                telephoneButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Note", converter: reverseBoolConverter as IValueConverter));
                // At opacity 0 the button still takes taps while staying unseen, so the user sees
                // the circle and glyph beneath it. IsVisible, not opacity, decides whether it can
                // be tapped.
                telephoneButton.Opacity = 0;
                telephoneButton.SetBinding(JALBERIOTelephoneLinkButton.TelephoneExtensionProperty, "Extension");
                telephoneButton.SetBinding(JALBERIOTelephoneLinkButton.TelephoneNumberProperty, "Phone");
                telephoneButton.VerticalOptions = LayoutOptions.Center;
                grid.Children.Add(telephoneButton);

                var noteButton = new Button
                {
                    Margin = new Thickness(0),
                };
                Grid.SetColumn(noteButton, 1);
                // The template's binding context is the contact item. FindAncestor walks up to the
                // enclosing UnitContactsPage so the command comes from the page's binding context
                // instead.
                noteButton.SetBinding(Button.CommandProperty, new Binding(
                    "BindingContext.DisplayNoteCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(UnitContactsPage))));
                noteButton.HeightRequest = 30;
                // The button is bound to Note directly, while the telephone button binds the same
                // path through the converter looked up above.
                noteButton.SetBinding(VisualElement.IsVisibleProperty, "Note");
                noteButton.Opacity = 0;
                // Width follows its own HeightRequest of 30, giving a square tap target over the
                // circle.
                noteButton.SetBinding(VisualElement.WidthRequestProperty, new Binding("HeightRequest", source: RelativeBindingSource.Self));
                grid.Children.Add(noteButton);

                headerFrame.Content = grid;

                var expander = new Expander
                {
                    Header = headerFrame,
                };
                return expander;
            }
        }
    }
}
