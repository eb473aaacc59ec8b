/*
 * Builds in code the collapsible block for one document type in the category document list. The
 * block is an Expander: its header shows the type name, an eye icon and a chevron, and its body
 * lists the bound sections. The open state comes from the bound KeepExpanded value. The chevron's
 * glyph follows the Expander's IsExpanded through data triggers. Section rows come from
 * LoadSectionTemplate, and taps on the eye go to ViewDocInfoEvent.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Each call builds a new view tree whose bindings all resolve against the element's
        /// BindingContext, which supplies KeepExpanded, DocumentTypeName and SectionList.
        /// </summary>
        private object LoadDocumentTypeTemplate()
        {
            var expander = new Expander
            {
                Padding = new Thickness(0, 10, 0, 0)
            };
            expander.SetBinding(Expander.IsExpandedProperty, "KeepExpanded");

            var header = new StackLayout();
            // A dynamic resource, so the header colour updates if the PrimaryVariant resource is
            // replaced at runtime.
            header.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryVariant");

            var titleRow = new StackLayout
            {
                Margin = new Thickness(15, 15, 15, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };

            var documentTypeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            documentTypeLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            documentTypeLabel.SetBinding(Label.TextProperty, "DocumentTypeName");
            titleRow.Children.Add(documentTypeLabel);

            var viewInfoLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End
            };
            viewInfoLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelIconStyle");
            viewInfoLabel.Text = FontAwesomeIcon.Eye;
            var viewInfoTap = new TapGestureRecognizer();
            viewInfoTap.Tapped += ViewDocInfoEvent;
            viewInfoLabel.GestureRecognizers.Add(viewInfoTap);
            titleRow.Children.Add(viewInfoLabel);

            var chevronLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End
            };
            chevronLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelIconStyle");
            // Starts as the up chevron, and the two triggers below then set the glyph for each
            // expanded state.
            chevronLabel.Text = FontAwesomeIcon.ChevronUp;
            // Fixed width keeps the chevron column the same size whichever glyph is shown.
            chevronLabel.WidthRequest = 30;
            chevronLabel.Triggers.Add(CreateExpandedTrigger("True", FontAwesomeIcon.ChevronUp));
            chevronLabel.Triggers.Add(CreateExpandedTrigger("False", FontAwesomeIcon.ChevronDown));
            titleRow.Children.Add(chevronLabel);

            header.Children.Add(titleRow);

            var separator = new BoxView
            {
                Margin = new Thickness(0, 5, 0, 0),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            header.Children.Add(separator);

            expander.Header = header;

            var sections = new StackLayout();
            sections.SetBinding(BindableLayout.ItemsSourceProperty, "SectionList");
            sections.Spacing = 0;
            // Every item in SectionList gets its own view built by LoadSectionTemplate through
            // this template.
            BindableLayout.SetItemTemplate(sections, new DataTemplate(LoadSectionTemplate));

            expander.Content = sections;
            return expander;
        }

        private static DataTrigger CreateExpandedTrigger(string isExpanded, string icon)
        {
            // The label's BindingContext is the data item, not the Expander, so the binding walks
            // up to the nearest Expander ancestor to read its IsExpanded.
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                Value = isExpanded
            };
            // When the condition holds, the setter replaces the label text with the given icon
            // glyph.
            trigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = icon });
            return trigger;
        }
    }
}
