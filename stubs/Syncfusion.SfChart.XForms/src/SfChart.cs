// Stands in for Syncfusion.SfChart.XForms: a chart view that keeps its axes, legend and series (nothing is drawn here).
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : View
    {
        /// <summary>
        /// Scroll and the three zoom events are never raised in this stub, unlike SfChart, which
        /// raises them as the user pans or zooms.
        /// </summary>
        public event EventHandler Scroll;

        public event EventHandler ZoomStart;

        public event EventHandler ZoomDelta;

        public event EventHandler ZoomEnd;

        public ChartTitle Title { get; set; }

        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        public ChartAxis PrimaryAxis { get; set; }

        public ChartAxis SecondaryAxis { get; set; }

        public ChartLegend Legend { get; set; }

        public ChartColorModel ColorModel { get; set; }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        public Thickness ChartPadding { get; set; }

        /// <summary>The series take the chart's binding context, as in the real chart.</summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Only series already in Series at this moment get the context; a series added later
            // has none until the next change, whereas Syncfusion's chart also passes the context
            // on when a series is added.
            foreach (ChartSeries series in Series)
            {
                SetInheritedBindingContext(series, BindingContext);
            }
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class ChartAxisTitle
    {
        public string Text { get; set; }
    }

    public abstract class ChartAxis
    {
        /// <summary>
        /// Never raised here, since no labels are laid out; Syncfusion raises it for each axis
        /// label as the chart renders, letting a handler change LabelContent and LabelStyle.
        /// </summary>
        public event EventHandler<ChartAxisLabelEventArgs> LabelCreated;

        public double ZoomFactor { get; set; } = 1;

        public double ZoomPosition { get; set; }

        public ChartAxisTitle Title { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; set; }
    }

    public class DateTimeAxis : ChartAxis
    {
        public EdgeLabelsDrawingMode EdgeLabelsDrawingMode { get; set; }

        public bool ShowTrackballInfo { get; set; }
    }

    public class NumericalAxis : ChartAxis
    {
        public double? Maximum { get; set; }

        public double? Minimum { get; set; }

        public double? Interval { get; set; }

        public ChartLineStyle AxisLineStyle { get; set; }

        public ChartAxisTickStyle MajorTickStyle { get; set; }
    }

    public class ChartAxisLabelStyle
    {
        public string LabelFormat { get; set; }

        public double FontSize { get; set; }

        public FontAttributes FontAttributes { get; set; }
    }

    public class ChartAxisLabelEventArgs : EventArgs
    {
        /// <summary>The label's value; an OLE Automation date on a date-time axis.</summary>
        public double Position { get; set; }

        public string LabelContent { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; set; }
    }

    public class ChartLineStyle
    {
        public double StrokeWidth { get; set; }
    }

    public class ChartAxisTickStyle
    {
        public double TickSize { get; set; }
    }

    public class ChartLegend
    {
        public LegendPlacement DockPosition { get; set; }

        public bool ToggleSeriesVisibility { get; set; }

        public double IconWidth { get; set; }

        public double IconHeight { get; set; }

        public ChartLegendOverflowMode OverflowMode { get; set; }

        public Thickness Margin { get; set; }

        public Color BackgroundColor { get; set; }
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
    }

    public abstract class ChartBehavior
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        public bool EnableSelectionZooming { get; set; } = true;

        public ZoomMode ZoomMode { get; set; }

        public double MaximumZoomLevel { get; set; }
    }

    public class ChartTrackballBehavior : ChartBehavior
    {
    }

    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string Label { get; set; }

        public bool EnableTooltip { get; set; }

        public DataTemplate TooltipTemplate { get; set; }

        public Color Color { get; set; }

        public ChartLegendIcon LegendIcon { get; set; }
    }

    public class FastLineSeries : ChartSeries
    {
        public double StrokeWidth { get; set; }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }
    }

    public enum EdgeLabelsDrawingMode
    {
        Center,
        Shift,
        Fit,
        Hide
    }

    public enum LegendPlacement
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum ChartLegendOverflowMode
    {
        Scroll,
        Wrap
    }

    public enum ChartLegendIcon
    {
        None,
        Rectangle,
        Circle
    }

    public enum ChartColorPalette
    {
        Metro,
        Custom,
        Natural,
        Pineapple,
        TomotoSpectrum,
        None
    }

    public enum ZoomMode
    {
        X,
        Y,
        XY
    }
}
