// Stand-in for the Android host: views, view groups and the inflater that reads the app's layout files.
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
  public partial class View : Java.Lang.Object
  {
    public View( Context context )
    {
      Context = context;
    }

    public Context Context { get; private set; }

    /// <summary>The attributes of the layout element this view was inflated from, by their name in the file
    /// without namespace prefix ("id", "text", "MvxBind", ...); empty for a view made in code.</summary>
    public IDictionary<string, string> LayoutAttributes { get; set; } = new Dictionary<string, string>();
  }

  public partial class ViewGroup : View
  {
    public ViewGroup( Context context ) : base( context )
    {
    }
  }

  public partial class LayoutInflater : Java.Lang.Object
  {
  }
}
