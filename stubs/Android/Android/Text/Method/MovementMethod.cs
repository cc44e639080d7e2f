// Stand-in for Android.Text.Method of Mono.Android: movement methods are values a text view keeps; nothing scrolls.
namespace Android.Text.Method
{
  public partial interface IMovementMethod
  {
  }

  public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
  {
  }
}
