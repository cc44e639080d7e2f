// Stand-in for Telerik UI for Android: the cartesian chart, its axes, scatter series and annotations (kept, not drawn).
using Android.Content;
using Android.Graphics;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Chart.Visualization.Annotations;
using Com.Telerik.Widget.Chart.Visualization.CartesianChart.Axes;
using Com.Telerik.Widget.Chart.Visualization.Common;

namespace Com.Telerik.Widget.Chart.Visualization.CartesianChart
{
  public class RadCartesianChartView : RadChartViewBase
  {
    public RadCartesianChartView( Context context ) : base( context )
    {
    }

    public CartesianAxis VerticalAxis { get; set; }

    public CartesianAxis HorizontalAxis { get; set; }
  }
}

namespace Com.Telerik.Widget.Chart.Visualization.CartesianChart.Axes
{
  public abstract class CartesianAxis : ChartElementPresenter
  {
    public bool ShowLine { get; set; }

    public bool ShowLabels { get; set; }

    public float TickThickness { get; set; }
  }

  public class LinearAxis : CartesianAxis
  {
    public double Minimum { get; set; }

    public double Maximum { get; set; }

    public double MajorStep { get; set; }
  }
}

namespace Com.Telerik.Widget.Chart.Visualization.CartesianChart.Series.Scatter
{
  public class ScatterPointSeries : ChartSeries
  {
    public DataPointBinding XValueBinding { get; set; }

    public DataPointBinding YValueBinding { get; set; }

    public int FillColor { get; set; }
  }
}

namespace Com.Telerik.Widget.Chart.Visualization.Annotations
{
  public enum VerticalAlignment
  {
    Bottom
  }

  public enum HorizontalAlignment
  {
    Left,
    Center
  }
}

namespace Com.Telerik.Widget.Chart.Visualization.Annotations.Cartesian
{
  /// <summary>An annotation on an axis, drawn with a stroke.</summary>
  public abstract class CartesianStrokedAnnotation : ChartElementPresenter
  {
    protected CartesianStrokedAnnotation( CartesianAxis axis )
    {
      Axis = axis;
    }

    public CartesianAxis Axis { get; private set; }

    public int StrokeColor { get; set; }

    public float StrokeWidth { get; set; }

    public PathEffect StrokeEffect { get; set; }
  }

  public class CartesianGridLineAnnotation : CartesianStrokedAnnotation
  {
    public CartesianGridLineAnnotation( CartesianAxis axis, Java.Lang.Object value ) : base( axis )
    {
      Value = value;
    }

    public Java.Lang.Object Value { get; private set; }

    public string Label { get; set; }

    public float LabelSize { get; set; }

    public float LabelHorizontalOffset { get; set; }

    public float LabelVerticalOffset { get; set; }

    public VerticalAlignment LabelVerticalAlignment { get; set; }

    public HorizontalAlignment LabelHorizontalAlignment { get; set; }

    public bool ClipToPlotArea { get; set; }
  }

  public class CartesianPlotBandAnnotation : CartesianStrokedAnnotation
  {
    public CartesianPlotBandAnnotation( CartesianAxis axis, Java.Lang.Object from, Java.Lang.Object to ) : base( axis )
    {
      From = from;
      To = to;
    }

    public Java.Lang.Object From { get; private set; }

    public Java.Lang.Object To { get; private set; }

    public int FillColor { get; set; }
  }
}
