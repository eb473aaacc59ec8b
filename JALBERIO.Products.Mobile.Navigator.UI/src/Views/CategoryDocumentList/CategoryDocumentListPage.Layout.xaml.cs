/*
 * Builds the page in code: registers styles, a converter and item templates as resources, then
 * lays out a grid with a search bar, a control-files scroll view shown when Category matches the
 * control-files category, a document list whose visibility triggers follow that scroll view's, and
 * an attach button.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Core.Mobile.UI.Communication;
using JALBERIO.Framework.Core.Contracts;
using Plugin.Toast;
using Xamarin.Essentials;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Converters;
using JALBERIO.Products.Mobile.Navigator.UI.TemplateSelector;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// DocumentList must be assigned before the search bar binding, which uses it as its
        /// source.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var ellipseStyle = new Style(typeof(BoxView));
            ellipseStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 50d });
            ellipseStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = new Binding("HeightRequest", source: RelativeBindingSource.Self) });
            ellipseStyle.Setters.Add(new Setter { Property = BoxView.CornerRadiusProperty, Value = new CornerRadius(25) });
            ellipseStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            ellipseStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            ellipseStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("Primary") });
            resources.Add("EllipseStyle", ellipseStyle);

            var labelIconStyle = new Style(typeof(Label));
            labelIconStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "FontAwesomeSolid" });
            labelIconStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            labelIconStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            labelIconStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            labelIconStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            resources.Add("LabelIconStyle", labelIconStyle);

            var frameStyle = new Style(typeof(Frame));
            frameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            resources.Add(frameStyle);

            resources.Add("FileExtenstionConverter", new FileExtenstionConverter());
            resources.Add("LableIconFontSize", 12d);

            var documentTypeTemplate = new DataTemplate(new DocumentTypeTemplateLoader { root = this }.LoadDataTemplate);
            resources.Add("DocumentTypeTemplate", documentTypeTemplate);
            var progressTemplate = new DataTemplate(new ProgressTemplateLoader { root = this }.LoadDataTemplate);
            resources.Add("ProgressTemplate", progressTemplate);

            var documentTemplateSelector = new DocumentTemplateSelector
            {
                DocumentTypeTemplate = documentTypeTemplate,
                ProgressTemplate = progressTemplate
            };
            resources.Add("DocumentTemplateSelector", documentTemplateSelector);

            DocumentList = this;
            SetBinding(TitleProperty, new Binding("Category"));
            Padding = new Thickness(0);
            Resources = resources;

            var grid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                Padding = new Thickness(18, 0),
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 50 }
                }
            };
            AbsoluteLayout.SetLayoutBounds(grid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(grid, AbsoluteLayoutFlags.All);
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");

            var searchBar = new CustomSearchBarControl { Margin = new Thickness(0, 10, 0, 0) };
            searchBar.SetBinding(CustomSearchBarControl.TextProperty, new Binding("BindingContext.SearchText", source: DocumentList));
            grid.Children.Add(searchBar);

            stkControls = new ScrollView { Padding = new Thickness(0), IsVisible = false };
            Grid.SetRow(stkControls, 1);
            var controlFilesTrigger = new DataTrigger(typeof(ScrollView))
            {
                Binding = new Binding("Category"),
                Value = AppResources.DocumentCategory_ControlFiles
            };
            controlFilesTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            stkControls.Triggers.Add(controlFilesTrigger);

            var controlFilesLayout = new StackLayout { Padding = new Thickness(0, 10) };
            controlFilesLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
            controlFilesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ListOfDocs", BindingMode.TwoWay));
            BindableLayout.SetItemTemplate(controlFilesLayout, new DataTemplate(new ControlFileTemplateLoader { root = this }.LoadDataTemplate));
            stkControls.Content = controlFilesLayout;
            grid.Children.Add(stkControls);

            var documentListView = new ListView
            {
                Margin = new Thickness(0, 10),
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = documentTemplateSelector,
                SelectionMode = ListViewSelectionMode.Single,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(documentListView, 1);
            documentListView.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
            documentListView.ItemTapped += ListView_ItemTapped;
            documentListView.SetBinding(ListView.ItemsSourceProperty, new Binding("ListOfRegularDocs"));

            var controlsVisibleTrigger = new DataTrigger(typeof(ListView))
            {
                Binding = new Binding("IsVisible", source: stkControls),
                Value = "True"
            };
            controlsVisibleTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            documentListView.Triggers.Add(controlsVisibleTrigger);

            var controlsHiddenTrigger = new DataTrigger(typeof(ListView))
            {
                Binding = new Binding("IsVisible", source: stkControls),
                Value = "False"
            };
            controlsHiddenTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            documentListView.Triggers.Add(controlsHiddenTrigger);
            grid.Children.Add(documentListView);

            var attachButton = new Button();
            Grid.SetRow(attachButton, 2);
            attachButton.SetBinding(Button.CommandProperty, new Binding("AttachCommand"));
            attachButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("AbleToAttach"));
            attachButton.SetDynamicResource(VisualElement.StyleProperty, "AppButtonStyle");
            attachButton.Text = AppResources.UploadTitle;
            attachButton.SetDynamicResource(Button.TextColorProperty, "ButtonTextColor");
            grid.Children.Add(attachButton);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(grid);
            MainContent = rootLayout;
        }
    }
}
