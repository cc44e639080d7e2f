// Stand-in for MvvmCross (Android part): the activity on top, tracked through the lifecycle of the Mvx activity bases.
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace MvvmCross.Platform.Droid.Platform
{
  public interface IMvxAndroidCurrentTopActivity
  {
    Activity Activity { get; }
  }

  /// <summary>Every Mvx activity reports its creation, resumption and destruction here; the last created or resumed one is on top.</summary>
  public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
  {
    static readonly List<Activity> maLive = new List<Activity>();
    static Activity moTop;

    public Activity Activity => moTop;

    /// <summary>The activities created and not yet destroyed, oldest first.</summary>
    public static IList<Activity> LiveActivities => maLive.ToList();

    public static void OnCreated( Activity poActivity )
    {
      if ( !maLive.Contains( poActivity ) )
        maLive.Add( poActivity );
      moTop = poActivity;
    }

    public static void OnResumed( Activity poActivity )
    {
      moTop = poActivity;
    }

    public static void OnDestroyed( Activity poActivity )
    {
      maLive.Remove( poActivity );
      if ( moTop == poActivity )
        moTop = maLive.LastOrDefault();
    }
  }
}
