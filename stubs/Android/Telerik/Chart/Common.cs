// Stand-in for Telerik UI for Android: the chart view base, its elements and series. A plain stand-in of the renderer: the charts
// keep the series (with their data and bindings), axes and annotations they are given and draw nothing.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Com.Telerik.Widget.Chart.Engine.Databinding;
using Com.Telerik.Widget.Palettes;

namespace Com.Telerik.Widget.Chart.Engine.Databinding
{
  public abstract class DataPointBinding : Java.Lang.Object
  {
    public abstract Java.Lang.Object GetValue( Java.Lang.Object p0 );
  }
}

namespace Com.Telerik.Widget.Chart.Visualization.Common
{
  public abstract class RadChartViewBase : ViewGroup
  {
    protected RadChartViewBase( Context context ) : base( context )
    {
    }

    public PresenterCollection Annotations { get; } = new PresenterCollection();

    public PresenterCollection Series { get; } = new PresenterCollection();

    public ChartPalette Palette { get; } = new ChartPalette();
  }

  /// <summary>The series or annotations of a chart, in the order they were added.</summary>
  public class PresenterCollection : Java.Lang.Object
  {
    private readonly List<ChartElementPresenter> mcolItems = new List<ChartElementPresenter>();

    public bool Add( ChartElementPresenter item )
    {
      mcolItems.Add( item );
      return true;
    }

    public ChartElementPresenter Get( int index )
    {
      return mcolItems[ index ];
    }

    public int IndexOf( ChartElementPresenter item )
    {
      return mcolItems.IndexOf( item );
    }

    public bool Remove( ChartElementPresenter item )
    {
      return mcolItems.Remove( item );
    }

    public void Clear()
    {
      mcolItems.Clear();
    }
  }

  public abstract class ChartElementPresenter : Java.Lang.Object
  {
    public int ZIndex { get; set; }
  }

  public abstract class ChartSeries : ChartElementPresenter
  {
    public Java.Lang.IIterable Data { get; set; }

    public bool ShowLabels { get; set; }
  }
}

namespace Com.Telerik.Widget.Palettes
{
  /// <summary>The fill of each (family, index) entry that was asked for.</summary>
  public class ChartPalette : Java.Lang.Object
  {
    private readonly Dictionary<string, PaletteEntry> mcolEntries = new Dictionary<string, PaletteEntry>();

    public PaletteEntry GetEntry( string family, int index )
    {
      string ltKey = family + "/" + index;
      if( !mcolEntries.ContainsKey( ltKey ) )
        mcolEntries[ ltKey ] = new PaletteEntry();
      return mcolEntries[ ltKey ];
    }
  }

  public class PaletteEntry : Java.Lang.Object
  {
    public int Fill { get; set; }
  }
}
