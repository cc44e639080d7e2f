// Stand-in for MvvmCross (Android part): the AppCompat setup (its presenter shows fragment view models in their host activity).
using Android.Content;
using MvvmCross.Droid.Platform;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
  public abstract class MvxAppCompatSetup : MvxAndroidSetup
  {
    protected MvxAppCompatSetup( Context applicationContext ) : base( applicationContext )
    {
    }
  }
}
