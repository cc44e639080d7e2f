// Stand-in for the Android support library: a list that asks its adapter for view holders.
using Android.Content;
using Android.Views;

namespace Android.Support.V7.Widget
{
  public partial class RecyclerView : ViewGroup
  {
    public RecyclerView( Context context ) : base( context )
    {
    }

    public abstract partial class Adapter : Java.Lang.Object
    {
    }

    public abstract partial class ViewHolder : Java.Lang.Object
    {
    }
  }
}
