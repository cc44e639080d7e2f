// Stand-in for the Android host: namespaces the app imports without using a member of them.
namespace Android.Util
{
  public partial class DisplayMetrics : Java.Lang.Object
  {
  }
}

namespace Android.Provider
{
  public static partial class MediaStore
  {
  }
}

namespace Android.Views.Animations
{
  public partial class AnimationUtils : Java.Lang.Object
  {
  }
}

namespace Android.Views.Accessibility
{
  public partial class AccessibilityEvent : Java.Lang.Object
  {
  }
}
