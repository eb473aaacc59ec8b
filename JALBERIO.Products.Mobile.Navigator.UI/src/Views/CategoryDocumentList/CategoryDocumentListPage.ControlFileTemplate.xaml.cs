/*
 * Builds the row template for the category document list, where each row is a ViewCell wrapping a
 * two-column grid. An ellipse with a file-type icon label sits in the fixed 50-unit left column,
 * and the document name fills the star column. Both labels bind to DocumentName, and the icon text
 * passes through a converter resource.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory runs for each cell that is created, so every row gets its own grid and
            // controls.
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    Padding = new Thickness(20, 15, 20, 15),
                    ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                },
                    ColumnSpacing = 20

                };
                // A dynamic resource lets the background follow changes to the resource dictionary
                // at runtime.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryVariant");

                BoxView ellipse = new BoxView();
                Grid.SetColumn(ellipse, 0);
                ellipse.SetDynamicResource(VisualElement.StyleProperty, "EllipseStyle");
                grid.Children.Add(ellipse);

                object fileExtensionConverter;
                // The page's own resources are tried before the application's; if neither holds
                // the key, the converter is null and the icon shows the raw name.
                if (!Resources.TryGetValue("FileExtenstionConverter", out fileExtensionConverter))
                    Application.Current.Resources.TryGetValue("FileExtenstionConverter", out fileExtensionConverter);

                Label iconLabel = new Label
                {
                    FontSize = 20
                };
                // The icon shares column 0 with the ellipse and is added after it, so it is drawn
                // on top.
                Grid.SetColumn(iconLabel, 0);
                iconLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelIconStyle");
                iconLabel.SetBinding(Label.TextProperty, new Binding("DocumentName", converter: fileExtensionConverter as IValueConverter));
                grid.Children.Add(iconLabel);

                Label nameLabel = new Label();
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh2Style");
                nameLabel.SetBinding(Label.TextProperty, new Binding("DocumentName"));
                grid.Children.Add(nameLabel);

                return new ViewCell { View = grid };
            });
        }
    }
}
