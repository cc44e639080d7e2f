// Stand-in for the Android host: an activity, driven through its lifecycle by the host.
using Android.Content;
using Android.OS;

namespace Android.App
{
  public partial class Activity : ContextWrapper
  {
    protected virtual void OnCreate( Bundle savedInstanceState )
    {
    }

    public virtual void SetContentView( int layoutResID )
    {
    }
  }

  public partial class Application : ContextWrapper
  {
  }
}
