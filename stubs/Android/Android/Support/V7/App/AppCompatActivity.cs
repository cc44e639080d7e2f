// Stand-in for the Android support library: the app-compat activity.
namespace Android.Support.V7.App
{
  public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
  {
  }
}
