/*
 * Builds each attachment row in code as a frame around a three-column grid. The row's binding
 * context is the attachment item, so the icon and name bind to its Name. The tap and delete
 * commands bind through root to the page's BindingContext and receive the item itself as their
 * parameter. root must be set before LoadDataTemplate runs.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    public partial class AttachmentListPage
    {
        /// <summary>
        /// One attachment row: file icon, name and delete button; a tap previews the file. The
        /// commands come from the page's view model.
        /// </summary>
        private sealed class AttachmentItemTemplate
        {
            internal AttachmentListPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var frame = new Frame { Padding = new Thickness(19, 10, 10, 10), HasShadow = false };
                frame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentCommonFrameStyle");
                var tap = new TapGestureRecognizer();
                // With root as the source, the path is resolved on the page and follows any later
                // change of the page's BindingContext.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ViewDocumentCommand", source: root));
                // "." passes the whole attachment item as the parameter, not one of its
                // properties.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                frame.GestureRecognizers.Add(tap);

                var grid = new Grid
                {
                    VerticalOptions = LayoutOptions.Center,
                    ColumnSpacing = 10,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 55 },
                        new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) },
                        new ColumnDefinition { Width = 35 }
                    }
                };

                var iconFrame = new Frame();
                iconFrame.SetDynamicResource(VisualElement.StyleProperty, "RoundFrameIconStyle");
                var icon = new Label { HorizontalTextAlignment = TextAlignment.Center };
                icon.SetDynamicResource(VisualElement.StyleProperty, "FontAwesomeHighStyleIcon");
                // The converter comes from root.Resources at build time, so the fileTypeToText key
                // must already exist on the page.
                icon.SetBinding(Label.TextProperty, new Binding("Name", converter: root.Resources["fileTypeToText"] as IValueConverter));
                iconFrame.Content = icon;
                grid.Children.Add(iconFrame);

                var name = new Label();
                Grid.SetColumn(name, 1);
                name.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh2Style");
                name.SetBinding(Label.TextProperty, "Name");
                grid.Children.Add(name);

                var delete = new Button { HorizontalOptions = LayoutOptions.Center };
                Grid.SetColumn(delete, 2);
                delete.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteCommand", source: root));
                delete.SetBinding(Button.CommandParameterProperty, ".");
                delete.SetDynamicResource(VisualElement.StyleProperty, "DeleteButtonStyle");
                grid.Children.Add(delete);

                frame.Content = grid;
                return frame;
            }
        }
    }
}
