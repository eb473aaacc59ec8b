/*
 * Builds the page's view tree in code. A settings panel appears when IsSettingsShown is true, and
 * a button is bound to ShowSettingsCommand. A zoomable chart plots Value against DateCollected for
 * two attribute series.
 */
using Syncfusion.SfRangeSlider.XForms;
using Syncfusion.SfChart.XForms;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using Xamarin.Forms;
using ThemePadding = JALBERIO.Core.Mobile.UI.Themes.Models.Padding;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
        private ConnectDataGraphPage @this;
        /// <summary>
        /// Its range runs from -168 to 0 in steps of 12, and both ends bind to RangeStartHoursBack
        /// and RangeEndHoursBack.
        /// </summary>
        private SfRangeSlider rangeslider;
        private ListView ItemsListView;
        private SfChart Chart;
        private ChartAxisLabelStyle secondaryAxisLabelStyle;
        private ChartLegend chartLegend;
        private FastLineSeries lineSeries1;
        private FastLineSeries lineSeries2;

        private void InitializeComponent()
        {
            @this = this;

            Title = "Connected Data";
            Resources = new ResourceDictionary();

            var mainLayout = new StackLayout();
            var graphResources = new ResourceDictionary();
            mainLayout.Resources = graphResources;

            var toolTipTemplate1 = LoadDataTemplate();
            graphResources.Add("toolTipTemplate1", toolTipTemplate1);

            var toolTipTemplate2 = LoadDataTemplate();
            graphResources.Add("toolTipTemplate2", toolTipTemplate2);

            var trackBallTemplate = LoadDataTemplate();
            graphResources.Add("trackBallTemplate", trackBallTemplate);

            // Settings panel
            var settingsLayout = new RelativeLayout
            {
                WidthRequest = 1,
                HeightRequest = 1,
                Opacity = 70
            };
            settingsLayout.SetBinding(VisualElement.IsVisibleProperty, "IsSettingsShown");

            var settingsContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            var settingsTable = new TableView
            {
                Intent = TableIntent.Settings,
                HasUnevenRows = true
            };

            var rangeSection = new TableSection { Title = "" };
            var rangeCellLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = ThemePadding.ViewCellPadding
            };
            rangeCellLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryBackgroundColor");

            rangeslider = new SfRangeSlider
            {
                Minimum = -168,
                Maximum = 0,
                StepFrequency = 12,
                ShowRange = true,
                Orientation = Syncfusion.SfRangeSlider.XForms.Orientation.Horizontal,
                TickFrequency = 12,
                TickPlacement = Syncfusion.SfRangeSlider.XForms.TickPlacement.None,
                ToolTipPlacement = Syncfusion.SfRangeSlider.XForms.ToolTipPlacement.BottomRight,
                TrackThickness = 10,
                TrackSelectionThickness = 10,
                ThumbSize = 1,
                ShowCustomLabel = true
            };
            rangeslider.SetBinding(SfRangeSlider.RangeStartProperty, "RangeStartHoursBack");
            rangeslider.SetBinding(SfRangeSlider.RangeEndProperty, "RangeEndHoursBack");
            rangeslider.SetDynamicResource(SfRangeSlider.TickColorProperty, "PrimaryTextColor");
            rangeslider.SetDynamicResource(SfRangeSlider.TrackSelectionColorProperty, "SliderMinimumTrackColor");
            rangeslider.SetDynamicResource(SfRangeSlider.TrackColorProperty, "SliderMaximumTrackColor");
            rangeslider.SetDynamicResource(SfRangeSlider.KnobColorProperty, "SwitchOnColor");
            rangeslider.SetDynamicResource(SfRangeSlider.LabelColorProperty, "PrimaryTextColor");
            rangeslider.SetDynamicResource(SfRangeSlider.FontSizeProperty, "TertiaryFontSize");
            rangeslider.DragCompleted += rangeslider_DragCompleted;

            rangeCellLayout.Children.Add(rangeslider);
            rangeSection.Add(new ViewCell { View = rangeCellLayout });
            settingsTable.Root.Add(rangeSection);

            var scrollSection = new TableSection();
            var scrollCellLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = ThemePadding.ViewCellPadding
            };
            scrollCellLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryBackgroundColor");

            var scrollLabel = new Label
            {
                Text = "Show entire chart on one screen",
                VerticalTextAlignment = TextAlignment.Center
            };
            scrollLabel.SetDynamicResource(VisualElement.StyleProperty, "PrimaryLabel");
            scrollCellLayout.Children.Add(scrollLabel);

            var scrollSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BindingContext = this
            };
            scrollSwitch.SetBinding(Switch.IsToggledProperty, "IsScrollable");
            scrollSwitch.PropertyChanged += Switch_PropertyChanged;
            scrollCellLayout.Children.Add(scrollSwitch);

            scrollSection.Add(new ViewCell { View = scrollCellLayout });
            settingsTable.Root.Add(scrollSection);
            settingsContent.Children.Add(settingsTable);

            var attributeSelectionListDataTemplateSelector = new AttributeSelectionListDataTemplateSelector();
            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                Resources = new ResourceDictionary
                {
                    { "attributeSelectionListDataTemplateSelector", attributeSelectionListDataTemplateSelector }
                },
                ItemTemplate = attributeSelectionListDataTemplateSelector
            };
            ItemsListView.SetBinding(ListView.ItemsSourceProperty, "Attributes");
            settingsContent.Children.Add(ItemsListView);

            settingsLayout.Children.Add(settingsContent, Constraint.Constant(0));
            mainLayout.Children.Add(settingsLayout);

            // Settings button
            var settingsButtonLayout = new StackLayout();
            var settingsButton = new Button { Text = "Settings" };
            settingsButton.SetBinding(Button.CommandProperty, "ShowSettingsCommand");
            settingsButtonLayout.Children.Add(settingsButton);
            mainLayout.Children.Add(settingsButtonLayout);

            // Chart
            Chart = new SfChart
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Title = new ChartTitle { Text = "YMC2 Chiller 1" }
            };

            Chart.ChartBehaviors.Add(new ChartZoomPanBehavior
            {
                EnableSelectionZooming = false,
                ZoomMode = ZoomMode.X,
                MaximumZoomLevel = 200
            });
            Chart.ChartBehaviors.Add(new ChartTrackballBehavior());

            Chart.PrimaryAxis = new DateTimeAxis
            {
                EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift,
                ZoomFactor = 0.2,
                ZoomPosition = 1,
                ShowTrackballInfo = true,
                Title = new ChartAxisTitle { Text = "Date" }
            };

            secondaryAxisLabelStyle = new ChartAxisLabelStyle();
            Chart.SecondaryAxis = new NumericalAxis
            {
                Maximum = 120,
                Minimum = 20,
                Interval = 5,
                LabelStyle = secondaryAxisLabelStyle,
                AxisLineStyle = new ChartLineStyle { StrokeWidth = 0 },
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 }
            };

            chartLegend = new ChartLegend
            {
                DockPosition = LegendPlacement.Right,
                ToggleSeriesVisibility = true,
                IconWidth = 14,
                IconHeight = 14,
                OverflowMode = ChartLegendOverflowMode.Scroll,
                Margin = new Thickness(3),
                BackgroundColor = Color.FromRgba(0, 0, 0, 4)
            };
            Chart.Legend = chartLegend;

            Chart.ColorModel = new ChartColorModel { Palette = ChartColorPalette.TomotoSpectrum };

            lineSeries1 = new FastLineSeries
            {
                StrokeWidth = 3,
                XBindingPath = "DateCollected",
                YBindingPath = "Value",
                LegendIcon = ChartLegendIcon.Circle,
                Label = "ENTERING COND LIQUID TEMP",
                EnableTooltip = true,
                TooltipTemplate = toolTipTemplate1,
                Color = Color.FromHex("#00BDAE")
            };
            lineSeries1.SetBinding(ChartSeries.ItemsSourceProperty, "Attribute1Items");
            Chart.Series.Add(lineSeries1);

            lineSeries2 = new FastLineSeries
            {
                StrokeWidth = 3,
                XBindingPath = "DateCollected",
                YBindingPath = "Value",
                LegendIcon = ChartLegendIcon.Circle,
                Label = "LEAVING CHILLED LIQUID TEMP",
                EnableTooltip = true,
                TooltipTemplate = toolTipTemplate2,
                Color = Color.FromHex("#7CB5EC")
            };
            lineSeries2.SetBinding(ChartSeries.ItemsSourceProperty, "Attribute2Items");
            Chart.Series.Add(lineSeries2);

            mainLayout.Children.Add(Chart);

            MainContent = mainLayout;
        }
    }
}
