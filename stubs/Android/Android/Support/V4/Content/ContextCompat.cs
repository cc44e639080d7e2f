// Stand-in for the Android support library (v4): resource colours through the host context.
using Android.Content;
using Android.Content.Res;

namespace Android.Support.V4.Content
{
  public static class ContextCompat
  {
    public static int GetColor( Context poContext, int piId ) => poContext.Resources.GetColor( piId );

    public static ColorStateList GetColorStateList( Context poContext, int piId ) => ColorStateList.ValueOf( poContext.Resources.GetColor( piId ) );
  }
}
