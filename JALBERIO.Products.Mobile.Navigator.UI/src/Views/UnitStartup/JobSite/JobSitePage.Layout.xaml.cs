/*
 * Builds the job-site page's view tree in code. Entries, dropdowns and a slider bound to the
 * binding context sit in a scroll view under a product header, and the whole tree is assigned to
 * MainContent. CreateEntry makes the text fields, and FindStyle supplies the label styles.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.JobSite
{
    public partial class JobSitePage : NavMasterContentPage, ISelfRegistration
    {
        private JobSitePage JobSiteView;

        private void InitializeComponent()
        {
            JobSiteView = this;
            if (StyleId == null)
            {
                StyleId = "JobSiteView";
            }

            var entryStyle = new Style(typeof(Entry));
            entryStyle.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = new Binding("IsNotSubmitted") });
            entryStyle.Setters.Add(new Setter { Property = InputView.IsSpellCheckEnabledProperty, Value = false });
            entryStyle.Setters.Add(new Setter { Property = Entry.IsTextPredictionEnabledProperty, Value = true });
            var resources = new ResourceDictionary();
            resources.Add(entryStyle);
            Resources = resources;

            Title = "Job Site";

            var productInfo = new ProductInfoView();
            productInfo.SetBinding(ProductInfoView.ModelNumberTextProperty, new Binding("BindingContext.InputData.ModelDisplay", source: this));
            productInfo.SetBinding(ProductInfoView.SerialNumberTextProperty, new Binding("BindingContext.InputData.SerialNumber", source: this));

            var content = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var informationLabel = new Label
            {
                Margin = new Thickness(0, 10),
                HorizontalOptions = LayoutOptions.Start,
                Style = FindStyle("SmallFontStyle"),
                Text = AppResources.JobSiteInformation
            };
            informationLabel.SetDynamicResource(Label.TextColorProperty, "HeaderTextColor");
            content.Children.Add(informationLabel);

            var projectTypeDropdown = new CustomDropdown();
            projectTypeDropdown.SetBinding(CustomDropdown.PickerItemsSourceProperty, new Binding("BindingContext.ProjectTypeModelList", source: this));
            projectTypeDropdown.SetBinding(CustomDropdown.PickerSelectedItemProperty, new Binding("BindingContext.SelectedProjectType", source: this));
            projectTypeDropdown.SetValue(CustomDropdown.PickerTitleProperty, AppResources.JobSiteProjectType);
            projectTypeDropdown.SetValue(CustomDropdown.PlaceholderProperty, AppResources.JobSiteProjectType);
            content.Children.Add(projectTypeDropdown);

            content.Children.Add(CreateEntry(AppResources.JobSiteContactName, "BindingContext.SiteContactName"));
            content.Children.Add(CreateEntry(AppResources.JobSiteTechnicianName, "BindingContext.TechnicianName"));

            var certificateGrid = new Grid();
            certificateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            certificateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            certificateGrid.Children.Add(CreateEntry(AppResources.JobSiteCertificationNumber, "BindingContext.CertificateNumber"));

            var infoFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4f,
                HasShadow = false
            };
            Grid.SetColumn(infoFrame, 1);
            if (Device.RuntimePlatform == Device.Android)
            {
                infoFrame.Margin = new Thickness(5, 0, 0, 12);
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                infoFrame.Margin = new Thickness(5, 0, 0, 2);
            }
            infoFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryVariant");
            infoFrame.SetDynamicResource(Frame.BorderColorProperty, "SecondaryVariant");
            var infoTap = new TapGestureRecognizer
            {
                CommandParameter = AppResources.CertificateInfoMessage
            };
            infoTap.Tapped += ExclamationIconClicked;
            infoFrame.GestureRecognizers.Add(infoTap);
            var infoIcon = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = FontAwesomeIcon.Eye,
                VerticalTextAlignment = TextAlignment.Center
            };
            infoIcon.SetDynamicResource(VisualElement.StyleProperty, "FontAwesomeMediumStyleIcon");
            infoFrame.Content = infoIcon;
            certificateGrid.Children.Add(infoFrame);
            content.Children.Add(certificateGrid);

            content.Children.Add(CreateEntry(AppResources.JobSiteJobName, "BindingContext.JobName"));

            var countryDropdown = new CustomDropdown();
            countryDropdown.SetBinding(CustomDropdown.PickerItemsSourceProperty, new Binding("BindingContext.CountryModelList", source: this));
            countryDropdown.SetBinding(CustomDropdown.PickerSelectedItemProperty, new Binding("BindingContext.SelectedCountry", source: this));
            countryDropdown.SetValue(CustomDropdown.PickerTitleProperty, AppResources.Country);
            countryDropdown.SetValue(CustomDropdown.PlaceholderProperty, AppResources.Country);
            content.Children.Add(countryDropdown);

            var addressLabel = new Label
            {
                Margin = new Thickness(0, 10),
                HorizontalOptions = LayoutOptions.Start,
                Style = FindStyle("SmallFontStyle"),
                Text = AppResources.JobSiteAddress
            };
            addressLabel.SetDynamicResource(Label.TextColorProperty, "HeaderTextColor");
            content.Children.Add(addressLabel);

            content.Children.Add(CreateEntry(AppResources.JobSiteStreetAddress, "BindingContext.Address"));
            content.Children.Add(CreateEntry(AppResources.JobSiteCity, "BindingContext.City"));

            var stateDropdown = new CustomDropdown();
            stateDropdown.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.IsCountryAvailable", source: this));
            stateDropdown.SetBinding(CustomDropdown.PickerItemsSourceProperty, new Binding("BindingContext.StateModelList", source: this));
            stateDropdown.SetBinding(CustomDropdown.PickerSelectedItemProperty, new Binding("BindingContext.SelectedStateOrTerritory", source: this));
            stateDropdown.SetValue(CustomDropdown.PickerTitleProperty, AppResources.JobSiteState);
            stateDropdown.SetValue(CustomDropdown.PlaceholderProperty, AppResources.JobSiteState);
            content.Children.Add(stateDropdown);

            content.Children.Add(CreateEntry(AppResources.JobSitePostalCode, "BindingContext.PostalCode"));

            var elevationLabel = new Label
            {
                Margin = new Thickness(0, 20),
                HorizontalOptions = LayoutOptions.Start,
                Style = FindStyle("MediumFontStyle"),
                Text = AppResources.JobSiteElevation
            };
            elevationLabel.SetDynamicResource(Label.TextColorProperty, "PlaceholderTextColor");
            content.Children.Add(elevationLabel);

            var elevationSpan = new Span();
            elevationSpan.SetBinding(Span.TextProperty, new Binding("Elevation"));
            var elevationText = new FormattedString();
            elevationText.Spans.Add(elevationSpan);
            elevationText.Spans.Add(new Span { Text = AppResources.JobSiteFeet });
            var elevationValueLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = FindStyle("MediumFontStyle"),
                VerticalTextAlignment = TextAlignment.End,
                FormattedText = elevationText
            };
            content.Children.Add(elevationValueLabel);

            var elevationSlider = new Slider
            {
                Margin = new Thickness(0, 20),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Maximum = 12d,
                Minimum = 0d
            };
            elevationSlider.SetDynamicResource(Slider.MaximumTrackColorProperty, "GreyAccent");
            elevationSlider.SetDynamicResource(Slider.MinimumTrackColorProperty, "PrimaryTextColor");
            elevationSlider.SetDynamicResource(Slider.ThumbColorProperty, "Secondary");
            elevationSlider.SetBinding(Slider.ValueProperty, new Binding("ElevationInThousands"));
            content.Children.Add(elevationSlider);

            var hiddenElevationSlider = new Slider
            {
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                Maximum = 12d,
                Minimum = 0d
            };
            hiddenElevationSlider.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsNotSubmitted"));
            hiddenElevationSlider.SetDynamicResource(Slider.ThumbColorProperty, "PrimaryTextColor");
            hiddenElevationSlider.SetBinding(Slider.ValueProperty, new Binding("ElevationInThousands"));
            content.Children.Add(hiddenElevationSlider);

            var buttons = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 10),
                Spacing = 12d,
                VerticalOptions = LayoutOptions.End
            };

            var downloadButton = new Button
            {
                Text = "Download"
            };
            downloadButton.SetBinding(Button.CommandProperty, new Binding("StartupPDFDownloadCommand"));
            downloadButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSubmitted"));
            downloadButton.SetDynamicResource(VisualElement.StyleProperty, "AppButtonStyle");
            buttons.Children.Add(downloadButton);

            var saveButton = new Button();
            saveButton.SetBinding(Button.CommandProperty, new Binding("StartupCategoriesCommand"));
            saveButton.SetDynamicResource(VisualElement.StyleProperty, "AppButtonStyle");
            saveButton.SetBinding(Button.TextProperty, new Binding("SaveButtonText"));
            buttons.Children.Add(saveButton);

            content.Children.Add(buttons);

            var scrollView = new ScrollView
            {
                Content = content
            };

            var mainStack = new CustomStackLayout
            {
                Spacing = 0d
            };
            AbsoluteLayout.SetLayoutBounds(mainStack, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
            mainStack.Children.Add(productInfo);
            mainStack.Children.Add(scrollView);

            var root = new AbsoluteLayout();
            root.Children.Add(mainStack);

            MainContent = root;
        }

        private EntryControl CreateEntry(string placeholder, string path)
        {
            var entry = new EntryControl();
            entry.SetValue(EntryControl.PlaceHolderProperty, placeholder);
            entry.SetValue(EntryControl.ShowMessagesProperty, false);
            // The source is the page itself, so each path must start with BindingContext.
            entry.SetBinding(EntryControl.TextProperty, new Binding(path, source: this));
            return entry;
        }

        private Style FindStyle(string key)
        {
            // Page resources win over application resources. A key found here whose value isn't a
            // Style returns null without checking the application.
            if (Resources != null && Resources.TryGetValue(key, out var local))
            {
                return local as Style;
            }

            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var value))
            {
                return value as Style;
            }

            return null;
        }
    }
}
