// Stand-in for Android.Graphics.Drawables of Mono.Android: the app imports the namespace; nothing is drawn.
namespace Android.Graphics.Drawables
{
  public abstract class Drawable : Java.Lang.Object
  {
  }
}
