// Stand-in for the Android support library: fragments and the activity that hosts them.
namespace Android.Support.V4.App
{
  public partial class Fragment : Java.Lang.Object
  {
  }

  public partial class DialogFragment : Fragment
  {
  }

  public partial class FragmentActivity : Android.App.Activity
  {
  }

  public partial class FragmentManager : Java.Lang.Object
  {
  }

  public partial class FragmentTransaction : Java.Lang.Object
  {
  }
}
