// Stand-in for Telerik UI for Android: the pie chart with its doughnut series and slice styles (kept, not drawn).
using System.Collections.Generic;
using Android.Content;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Chart.Visualization.Common;

namespace Com.Telerik.Widget.Chart.Visualization.PieChart
{
  public class RadPieChartView : RadChartViewBase
  {
    public RadPieChartView( Context context ) : base( context )
    {
    }
  }

  public class DoughnutSeries : ChartSeries
  {
    public DataPointBinding ValueBinding { get; set; }

    public IList<SliceStyle> SliceStyles { get; set; }
  }

  public class SliceStyle : Java.Lang.Object
  {
    public int FillColor { get; set; }

    public int StrokeColor { get; set; }

    public int ArcColor { get; set; }
  }
}
