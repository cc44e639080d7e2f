// Stand-in for the Android host: a bundle of saved or handed-over values.
namespace Android.OS
{
  public partial class Bundle : Java.Lang.Object
  {
  }
}
