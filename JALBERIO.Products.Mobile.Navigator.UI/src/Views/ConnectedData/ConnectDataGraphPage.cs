/*
 * A Xamarin.Forms page that plots data over time on a Syncfusion chart, with a range slider below
 * it. The constructor wires the chart's scroll, zoom and label events and gives the slider day
 * labels for the past week. Each axis label gets its format from how far its date lies from today.
 * The month field is reset to int.MaxValue by scrolling, zooming and resizing, and is set by
 * labels older than the recent window. IsScrollable switches the axis zoom, and releasing a slider
 * thumb runs the view model's filter command.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using JALBERIO.Core.Mobile.UI.Application;

using JALBERIO.Framework.Core.Contracts.Meta;

using JALBERIO.Core.Mobile.Framework.Contracts;

using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;


using Syncfusion.SfChart.XForms;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
        bool _isScrollable;

        /// <summary>
        /// int.MaxValue is the reset value; otherwise this holds the month of the most recent label
        /// created in the oldest format.
        /// </summary>
        int month = int.MaxValue;

        public ObservableCollectionList CustomLabels { get; set; }

        #region Constructors...

        public ConnectDataGraphPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
            // Any scroll or zoom step resets month, so it only reflects labels created after the
            // view last changed.
            Chart.Scroll += (sender, e) => { month = int.MaxValue; };
            Chart.ZoomEnd += (sender, e) => { month = int.MaxValue; };
            Chart.ZoomDelta += (sender, e) => { month = int.MaxValue; };
            Chart.ZoomStart += (sender, e) => { month = int.MaxValue; };
            Chart.PrimaryAxis.LabelCreated += Primary_LabelCreated;

           if (Device.RuntimePlatform == Device.WPF)
            {
                Chart.ChartPadding = new Thickness(0,0,0,10);
            }            
            InitializeLabels();
            // The slider gets the same collection instance that InitializeLabels just built.
            rangeslider.CustomLabels = CustomLabels;
        }
        void InitializeLabels()
        {
            CustomLabels = new ObservableCollectionList();
            var date = DateTime.Now.Date;
            // Values are in hours before now, stepping one day at a time: i runs -168, -144, …
            // -24, giving seven day labels. Each label shows the day name above the day number,
            // and "Now" at 0 makes eight.
            for (int i = -168; i < 0; i+=24)
            {
                CustomLabels.Add(new Syncfusion.SfRangeSlider.XForms.Items() { Label = date.AddHours(i).ToString("ddd\n-d-"), Value = i });
            }
            CustomLabels.Add(new Syncfusion.SfRangeSlider.XForms.Items() { Label = "Now", Value = 0 });
        }

        void Primary_LabelCreated(object sender, ChartAxisLabelEventArgs e)
        {
            //OADate (double) here is equivalent to the days passed from Dec 30, 1899 
            var dateZero = new DateTime(1899, 12, 30); 
            // e.Position is read as a count of days from this base date, so a position of 1.5
            // gives noon on Dec 31, 1899.
            var msg = dateZero.AddDays(e.Position);
            var labelDate = msg.Date;
            var currentDate = DateTime.Now;
            //if label is for today, show only time in h:mm tt format
            if (labelDate == currentDate.Date)
            {
                var labelStyle = new ChartAxisLabelStyle();
                labelStyle.LabelFormat = "h:mm tt";
                e.LabelStyle = labelStyle;
                // WPF gets a larger font than the platform default.
                if (Device.RuntimePlatform == Device.WPF)
                {
                    labelStyle.FontSize = 12;
                }
            }
            //within the last days, show time and day in h:mm tt/ddd format
            else if (labelDate > currentDate.Date.AddDays(-6))
            {
                // This branch covers the five days before today. If today is the 10th, labels
                // dated the 5th through the 9th land here, and the 4th or earlier falls to the
                // else branch.
                var labelStyle = new ChartAxisLabelStyle();
                labelStyle.LabelFormat = "h:mm tt" + Environment.NewLine + "ddd";
                labelStyle.FontSize = 9;
                labelStyle.FontAttributes = FontAttributes.Bold;
                e.LabelStyle = labelStyle;
                if (Device.RuntimePlatform == Device.WPF)
                {
                    labelStyle.FontSize = 12;
                }
            }
            //for older labels, show time and date in h:mm tt/MMM dd format
            else
            {  
                var labelStyle = new ChartAxisLabelStyle();
                labelStyle.LabelFormat = "h:mm tt" + Environment.NewLine + "MMM dd";
                labelStyle.FontSize = 9;
                labelStyle.FontAttributes = FontAttributes.Bold;
                e.LabelStyle = labelStyle;
                // Labels are created in sequence, so month ends up holding the month of the last
                // older label formatted.
                month = labelDate.Month;
            }         
        }
        #region size allocation handler
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            month = int.MaxValue;
        }

        #endregion

        void SwitchToScrollable()
        {
            // A zoom factor of 1 shows the whole axis range.
            Chart.PrimaryAxis.ZoomFactor = 1;
        }

        void SwitchToNonScrollable()
        {
            // Shows a fifth of the range, with ZoomPosition 1 moving that window to the end of the
            // axis.
            Chart.PrimaryAxis.ZoomFactor = 0.2;
            Chart.PrimaryAxis.ZoomPosition = 1; 
        }

        public bool IsScrollable
        {

            get { return _isScrollable; }
            set
            {
                // Every set reapplies the zoom, even when the value is unchanged.
                _isScrollable = value;
                if (_isScrollable)
                {
                    SwitchToScrollable();
                }
                else
                {
                    SwitchToNonScrollable();
                }
            }
        }

        void Switch_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// The page itself is passed as the command parameter; the BindingContext is expected to be
        /// a ConnectedDataGraphViewModel.
        /// </summary>
        private void rangeslider_DragCompleted(object sender, Syncfusion.SfRangeSlider.XForms.DragThumbEventArgs e)
        {
            (this.BindingContext as ConnectedDataGraphViewModel).FilterResultsCommand.Execute(this);
        }
    }
}
