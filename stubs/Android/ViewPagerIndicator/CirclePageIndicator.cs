// Stand-in for ViewPagerIndicator: the circle page indicator under a view pager; it keeps its pager and look and draws nothing.
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Views;

namespace ViewPagerIndicator
{
  public class CirclePageIndicator : View
  {
    private ViewPager moViewPager;
    private float mfRadius, mfStrokeWidth;
    private Color moFillColor, moPageColor, moStrokeColor;

    public CirclePageIndicator( Context context ) : base( context )
    {
    }

    public void SetViewPager( ViewPager view )
    {
      moViewPager = view;
    }

    public void SetRadius( float radius )
    {
      mfRadius = radius;
    }

    public void SetFillColor( Color fillColor )
    {
      moFillColor = fillColor;
    }

    public void SetPageColor( Color pageColor )
    {
      moPageColor = pageColor;
    }

    public void SetStrokeColor( Color strokeColor )
    {
      moStrokeColor = strokeColor;
    }

    public void SetStrokeWidth( float strokeWidth )
    {
      mfStrokeWidth = strokeWidth;
    }
  }
}
