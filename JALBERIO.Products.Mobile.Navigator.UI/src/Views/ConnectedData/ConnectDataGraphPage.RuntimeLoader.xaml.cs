/*
 * Builds the graph page at runtime by parsing its XAML, then stores the named range slider, list
 * view, chart, axis label style, legend and two line series in fields so the page's code can reach
 * them.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Components;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
        private void __InitComponentRuntime()
        {
            // This must run first, because parsing the XAML creates the elements and registers
            // their names, and every FindByName lookup below depends on that.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ConnectDataGraphPage));
            // The @ prefix lets the keyword this serve as a field name; the field receives the
            // element named "this" in the XAML, typed as NavMasterContentPage.
            this.@this = this.FindByName<NavMasterContentPage>("this");
            rangeslider = this.FindByName<global::Syncfusion.SfRangeSlider.XForms.SfRangeSlider>("rangeslider");
            ItemsListView = this.FindByName<global::Xamarin.Forms.ListView>("ItemsListView");
            Chart = this.FindByName<global::Syncfusion.SfChart.XForms.SfChart>("Chart");
            secondaryAxisLabelStyle = this.FindByName<global::Syncfusion.SfChart.XForms.ChartAxisLabelStyle>("secondaryAxisLabelStyle");
            chartLegend = this.FindByName<global::Syncfusion.SfChart.XForms.ChartLegend>("chartLegend");
            // Each series field is matched to its XAML name by string, so renaming a series in the
            // markup means changing its string here too.
            lineSeries1 = this.FindByName<global::Syncfusion.SfChart.XForms.FastLineSeries>("lineSeries1");
            lineSeries2 = this.FindByName<global::Syncfusion.SfChart.XForms.FastLineSeries>("lineSeries2");
        }
    }
}
