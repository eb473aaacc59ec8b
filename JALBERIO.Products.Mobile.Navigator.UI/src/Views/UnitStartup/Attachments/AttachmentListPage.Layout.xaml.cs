/*
 * Builds the attachment page's view tree in code: local frame styles, a notes entry, a backup file
 * control, a scrolling list of further attachments with a count badge, and upload and submit
 * buttons. Bindings use property paths on the page's binding context, and named elements are
 * registered in a name scope.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    using JALBERIO.Core.Mobile.UI.Application;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Locale;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
    using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
    using JALBERIO.Products.Mobile.Navigator.UI.Controls;
    using JALBERIO.Products.Mobile.Navigator.UI.Converters;
    using JALBERIO.Products.Mobile.Navigator.UI.Effects;
    using Sharpnado.MaterialFrame;
    using Xamarin.Forms;

	public partial class AttachmentListPage : NavMasterContentPage, ISelfRegistration
	{
        #region Local Variables

        private AttachmentListPage CurrentPage;

        private FileAttachView ctrlBackUpAttach;

        /// <summary>
        /// Rows come from the bound Attachments collection through BindableLayout, one
        /// AttachmentItemTemplate row per item.
        /// </summary>
        private StackLayout attachmentListView;

        #endregion

        #region Constructors

        public AttachmentListPage ()
		{
			InitializeComponent ();
		}

        #endregion

        #region Local Methods

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var commonFrameStyle = new Style(typeof(MaterialFrame));
            commonFrameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(19, 13, 19, 13) });
            commonFrameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new Xamarin.Forms.Internals.DynamicResource("PrimaryVariant") });
            commonFrameStyle.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = new Xamarin.Forms.Internals.DynamicResource("SecondaryVariant") });
            commonFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 4f });
            commonFrameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            resources.Add("AttachmentCommonFrameStyle", commonFrameStyle);

            var shadowFrameStyle = new Style(typeof(MaterialFrame));
            shadowFrameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(19, 13, 19, 13) });
            shadowFrameStyle.Setters.Add(new Setter { Property = MaterialFrame.LightThemeBackgroundColorProperty, Value = new Xamarin.Forms.Internals.DynamicResource("PrimaryVariant") });
            shadowFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 4f });
            shadowFrameStyle.Setters.Add(new Setter { Property = MaterialFrame.MaterialThemeProperty, Value = MaterialFrame.Theme.Light });
            resources.Add("AttachmentShadowCommonFrameStyle", shadowFrameStyle);

            resources.Add("fileTypeToText", new FileExtenstionConverter());

            Title = AppResources.AdditionalInfoText;
            Resources = resources;

            Xamarin.Forms.Internals.INameScope nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("CurrentPage", this);
            if (StyleId == null)
            {
                StyleId = "CurrentPage";
            }
            CurrentPage = this;

            var rootLayout = new AbsoluteLayout();

            var scrollView = new ScrollView();
            AbsoluteLayout.SetLayoutBounds(scrollView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scrollView, AbsoluteLayoutFlags.All);

            var contentLayout = new StackLayout
            {
                Padding = new Thickness(15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 16,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Product information
            var productInfo = new ProductInfoView();
            productInfo.SetBinding(ProductInfoView.ModelNumberTextProperty, new Binding("BindingContext.InputData.ModelDisplay", source: this));
            productInfo.SetBinding(ProductInfoView.SerialNumberTextProperty, new Binding("BindingContext.InputData.SerialNumber", source: this));
            contentLayout.Children.Add(productInfo);

            // Additional notes
            var notesFrame = new MaterialFrame { Margin = new Thickness(0, -10, 0, 0) };
            notesFrame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentShadowCommonFrameStyle");

            var notesLayout = new StackLayout { Spacing = 14 };

            var notesLabel = new Label { Text = AppResources.AdditionalNotesText };
            notesLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            notesLayout.Children.Add(notesLabel);

            var commentFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4f,
                HasShadow = false
            };
            commentFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryVariant");

            var commentEntry = new Entry
            {
                Margin = new Thickness(10, 0, 0, 0),
                FontFamily = "JalberioRegular",
                FontSize = 16,
                HeightRequest = 50,
                Placeholder = AppResources.AddYourCommentText
            };
            commentEntry.SetDynamicResource(VisualElement.BackgroundColorProperty, "TransparentColor");
            commentEntry.SetDynamicResource(Entry.PlaceholderColorProperty, "PlaceholderTextColor");
            commentEntry.SetBinding(Entry.TextProperty, "Comments");
            commentEntry.SetDynamicResource(Entry.TextColorProperty, "PrimaryTextColor");
            commentEntry.Effects.Add(new DynamicColorUnderlineEffect { KeepTransparent = true });

            commentFrame.Content = commentEntry;
            notesLayout.Children.Add(commentFrame);
            notesFrame.Content = notesLayout;
            contentLayout.Children.Add(notesFrame);

            // Backup attachment
            var backupLayout = new StackLayout { Spacing = 1 };

            var backupHeaderFrame = new MaterialFrame();
            backupHeaderFrame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentShadowCommonFrameStyle");

            var backupHeaderLabel = new Label
            {
                Text = AppResources.BackupHeaderText,
                VerticalTextAlignment = TextAlignment.Center
            };
            backupHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            backupHeaderFrame.Content = backupHeaderLabel;
            backupLayout.Children.Add(backupHeaderFrame);

            ctrlBackUpAttach = new FileAttachView();
            nameScope.RegisterName("ctrlBackUpAttach", ctrlBackUpAttach);
            if (ctrlBackUpAttach.StyleId == null)
            {
                ctrlBackUpAttach.StyleId = "ctrlBackUpAttach";
            }
            ctrlBackUpAttach.SetBinding(FileAttachView.AttachCommandProperty, "AttachCommand");
            ctrlBackUpAttach.SetBinding(FileAttachView.AttachmentProperty, "BackupAttachment");
            ctrlBackUpAttach.SetBinding(FileAttachView.DeleteCommandProperty, "DeleteCommand");
            ctrlBackUpAttach.SetValue(FileAttachView.FileTypeProperty, AttachmentTypes.Backup);
            ctrlBackUpAttach.SetBinding(FileAttachView.PreviewCommandProperty, "ViewDocumentCommand");
            backupLayout.Children.Add(ctrlBackUpAttach);
            contentLayout.Children.Add(backupLayout);

            // Additional attachments
            var attachmentsLayout = new StackLayout
            {
                Spacing = 1,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var attachmentsHeaderGrid = new Grid { MinimumHeightRequest = 60 };

            var attachmentsHeaderFrame = new MaterialFrame();
            attachmentsHeaderFrame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentShadowCommonFrameStyle");

            var attachmentsHeaderLabel = new Label
            {
                Text = AppResources.AdditionalAttachmentText,
                VerticalTextAlignment = TextAlignment.Center
            };
            attachmentsHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            attachmentsHeaderFrame.Content = attachmentsHeaderLabel;
            attachmentsHeaderGrid.Children.Add(attachmentsHeaderFrame);

            var countFrame = new MaterialFrame
            {
                Margin = new Thickness(0, 0, 14, 0),
                Padding = new Thickness(0),
                CornerRadius = 15f,
                HasShadow = false,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End
            };
            countFrame.SetDynamicResource(MaterialFrame.LightThemeBackgroundColorProperty, "SecondaryVariant");
            countFrame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentShadowCommonFrameStyle");
            countFrame.VerticalOptions = LayoutOptions.Center;
            countFrame.WidthRequest = 30;

            var countLabel = new Label
            {
                Margin = new Thickness(1, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Center
            };
            countLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            countLabel.SetBinding(Label.TextProperty, "Attachments.Count");
            countLabel.VerticalOptions = LayoutOptions.Center;
            countFrame.Content = countLabel;
            attachmentsHeaderGrid.Children.Add(countFrame);
            attachmentsLayout.Children.Add(attachmentsHeaderGrid);

            var attachmentsScroll = new ScrollView
            {
                HeightRequest = 250,
                MinimumHeightRequest = 200,
                VerticalOptions = LayoutOptions.Start
            };

            attachmentListView = new StackLayout();
            nameScope.RegisterName("attachmentListView", attachmentListView);
            if (attachmentListView.StyleId == null)
            {
                attachmentListView.StyleId = "attachmentListView";
            }
            attachmentListView.SetBinding(BindableLayout.ItemsSourceProperty, "Attachments");
            attachmentListView.Spacing = 1;
            attachmentListView.VerticalOptions = LayoutOptions.Start;

            var itemTemplateLoader = new AttachmentItemTemplate { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, attachmentListView, attachmentsScroll, attachmentsLayout, contentLayout, scrollView, rootLayout, this };
            BindableLayout.SetItemTemplate(attachmentListView, itemTemplate);

            attachmentsScroll.Content = attachmentListView;
            attachmentsLayout.Children.Add(attachmentsScroll);
            contentLayout.Children.Add(attachmentsLayout);

            // Upload
            var uploadFrame = new MaterialFrame { MinimumHeightRequest = 70 };
            uploadFrame.SetDynamicResource(VisualElement.StyleProperty, "AttachmentShadowCommonFrameStyle");
            uploadFrame.VerticalOptions = LayoutOptions.End;

            var uploadGrid = new Grid();
            uploadGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
            uploadGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

            var uploadNoteLabel = new Label { Margin = new Thickness(0, 0, 0, 2) };
            Grid.SetColumn(uploadNoteLabel, 0);
            uploadNoteLabel.SetDynamicResource(VisualElement.StyleProperty, "SubtitleHighStyle");
            uploadNoteLabel.Text = AppResources.UploadNoteText;
            uploadGrid.Children.Add(uploadNoteLabel);

            var uploadButton = new Button();
            Grid.SetColumn(uploadButton, 1);
            uploadButton.SetBinding(Button.CommandProperty, "AttachCommand");
            uploadButton.CommandParameter = AttachmentTypes.Supporting;
            uploadButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAttachment", converter: (IValueConverter)Xamarin.Forms.Application.Current.Resources["reverseBoolConverter"]));
            uploadButton.SetDynamicResource(VisualElement.StyleProperty, "UploadButtonStyle");
            uploadGrid.Children.Add(uploadButton);

            uploadFrame.Content = uploadGrid;
            contentLayout.Children.Add(uploadFrame);

            // Submit
            var submitButton = new Button();
            submitButton.SetBinding(Button.CommandProperty, "NextCommand");
            submitButton.SetDynamicResource(VisualElement.StyleProperty, "AppButtonStyle");
            submitButton.Text = AppResources.Global_Submit;
            submitButton.VerticalOptions = LayoutOptions.End;
            contentLayout.Children.Add(submitButton);

            scrollView.Content = contentLayout;
            rootLayout.Children.Add(scrollView);
            MainContent = rootLayout;
        }

        #endregion
    }
}
