/*
 * Builds parts of the document list page in code. LoadSectionTemplate makes one tappable grid per
 * control file, and its tap goes to the page's OpenControlDocumentsEvent handler. Each nested
 * loader keeps a root reference to the page, which must be set before its LoadDataTemplate runs,
 * and produces one item's content on each call. DocumentTypeTemplateLoader and
 * ControlFileTemplateLoader hand the work back to methods on root. ProgressTemplateLoader builds a
 * bound download-progress cell itself.
 */
using JALBERIO.Products.Mobile.Navigator.UI.Template;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    /// <summary>
    /// The named elements and item templates that the code-built InitializeComponent uses.
    /// </summary>
    public partial class CategoryDocumentListPage
    {
        private CategoryDocumentListPage DocumentList;
        private ScrollView stkControls;

        /// <summary>
        /// One control-file row: the file icon and name; a tap opens the section's document.
        /// </summary>
        private object LoadSectionTemplate()
        {
            // Column 0 is a fixed 50 units for the icon, and the star column gives the name all
            // the remaining width.
            var grid = new Grid
            {
                Margin = new Thickness(0, 2, 0, 0),
                Padding = new Thickness(20),
                ColumnSpacing = 20,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            // Dynamic resources track later changes to the named resource, so the row restyles
            // without being rebuilt.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryVariant");
            var tap = new TapGestureRecognizer();
            // Every row built here subscribes the same page handler, and the sender it receives is
            // the tapped grid, whose BindingContext is that row's item.
            tap.Tapped += OpenControlDocumentsEvent;
            grid.GestureRecognizers.Add(tap);

            // The ellipse and the icon both sit in cell 0,0, and the icon is added later, so it
            // draws on top of the ellipse.
            var ellipse = new BoxView();
            ellipse.SetDynamicResource(VisualElement.StyleProperty, "EllipseStyle");
            grid.Children.Add(ellipse);

            var icon = new Label { FontSize = 20 };
            icon.SetDynamicResource(VisualElement.StyleProperty, "LabelIconStyle");
            // The converter is looked up in the page's Resources each time a row is built, so the
            // key must exist by then. A value that is not an IValueConverter leaves the binding
            // with no converter, and the raw FileName is shown.
            icon.SetBinding(Label.TextProperty, new Binding("FileName", converter: Resources["FileExtenstionConverter"] as IValueConverter));
            grid.Children.Add(icon);

            var name = new Label();
            Grid.SetColumn(name, 1);
            name.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh2Style");
            name.SetBinding(Label.TextProperty, "FileName");
            grid.Children.Add(name);
            return grid;
        }

        private sealed class DocumentTypeTemplateLoader
        {
            internal CategoryDocumentListPage root;

            /// <summary>
            /// CreateContent builds a fresh view tree on every call, so rows never share controls.
            /// </summary>
            internal object LoadDataTemplate() => root.LoadDataTemplate().CreateContent();
        }

        private sealed class ProgressTemplateLoader
        {
            internal CategoryDocumentListPage root;

            internal object LoadDataTemplate()
            {
                var progress = new DownloadProgressTemplate();
                progress.SetBinding(DownloadProgressTemplate.CancelTaskCommandProperty, "CancelTaskCommand");
                progress.SetBinding(DownloadProgressTemplate.InProgressProperty, "InProgress");
                progress.SetBinding(DownloadProgressTemplate.ProgressCompletedProperty, "ProgressCompleted");
                progress.SetBinding(DownloadProgressTemplate.ProgressCountProperty, "ProgressTotal");
                progress.SetBinding(DownloadProgressTemplate.TextProperty, "DocumentName");
                // Returns a ViewCell wrapping the progress view, unlike LoadSectionTemplate, which
                // returns a bare Grid.
                return new ViewCell { View = progress };
            }
        }

        private sealed class ControlFileTemplateLoader
        {
            internal CategoryDocumentListPage root;

            internal object LoadDataTemplate() => root.LoadDocumentTypeTemplate();
        }
    }
}
