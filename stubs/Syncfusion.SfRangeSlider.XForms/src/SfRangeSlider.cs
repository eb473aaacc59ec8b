// Stands in for Syncfusion.SfRangeSlider.XForms: a range slider that keeps its range and settings; DragTo plays a user's drag.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfRangeSlider.XForms
{
    public class SfRangeSlider : View
    {
        public static readonly BindableProperty RangeStartProperty =
            BindableProperty.Create(nameof(RangeStart), typeof(double), typeof(SfRangeSlider), 0d, BindingMode.TwoWay);

        public static readonly BindableProperty RangeEndProperty =
            BindableProperty.Create(nameof(RangeEnd), typeof(double), typeof(SfRangeSlider), 100d, BindingMode.TwoWay);

        public static readonly BindableProperty TickColorProperty =
            BindableProperty.Create("TickColor", typeof(Color), typeof(SfRangeSlider), Color.Default);

        public static readonly BindableProperty TrackSelectionColorProperty =
            BindableProperty.Create("TrackSelectionColor", typeof(Color), typeof(SfRangeSlider), Color.Default);

        public static readonly BindableProperty TrackColorProperty =
            BindableProperty.Create("TrackColor", typeof(Color), typeof(SfRangeSlider), Color.Default);

        public static readonly BindableProperty KnobColorProperty =
            BindableProperty.Create("KnobColor", typeof(Color), typeof(SfRangeSlider), Color.Default);

        public static readonly BindableProperty LabelColorProperty =
            BindableProperty.Create("LabelColor", typeof(Color), typeof(SfRangeSlider), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(SfRangeSlider), 12d);

        public event EventHandler<DragThumbEventArgs> DragCompleted;

        public double RangeStart
        {
            get { return (double)GetValue(RangeStartProperty); }
            set { SetValue(RangeStartProperty, value); }
        }

        public double RangeEnd
        {
            get { return (double)GetValue(RangeEndProperty); }
            set { SetValue(RangeEndProperty, value); }
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; } = 100;

        public double StepFrequency { get; set; } = 1;

        public bool ShowRange { get; set; }

        public Orientation Orientation { get; set; }

        public double TickFrequency { get; set; } = 1;

        public TickPlacement TickPlacement { get; set; }

        public ToolTipPlacement ToolTipPlacement { get; set; }

        public double TrackThickness { get; set; }

        public double TrackSelectionThickness { get; set; }

        public double ThumbSize { get; set; }

        public bool ShowCustomLabel { get; set; }

        public ObservableCollection<Items> CustomLabels { get; set; }

        /// <summary>
        /// What a user's drag does: moves the thumbs to the given values, kept within Minimum..Maximum, then raises DragCompleted.
        /// </summary>
        public void DragTo(double start, double end)
        {
            // DragTo is a stub-only member with no counterpart in Syncfusion's slider. The two
            // values are ordered before clamping, so DragTo(70, 30) with Minimum 0 and Maximum 100
            // gives RangeStart 30 and RangeEnd 70, and DragTo(-10, 120) gives 0 and 100;
            // StepFrequency is not applied.
            RangeStart = Math.Max(Minimum, Math.Min(start, end));
            RangeEnd = Math.Min(Maximum, Math.Max(start, end));
            DragCompleted?.Invoke(this, new DragThumbEventArgs());
        }
    }

    public class Items
    {
        public string Label { get; set; }

        public double Value { get; set; }
    }

    public class DragThumbEventArgs : EventArgs
    {
    }

    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    public enum TickPlacement
    {
        None,
        TopLeft,
        BottomRight,
        Inline,
        Outside
    }

    public enum ToolTipPlacement
    {
        None,
        TopLeft,
        BottomRight
    }
}
