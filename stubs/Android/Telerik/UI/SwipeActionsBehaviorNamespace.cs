// Stand-in for Telerik UI for Android: the namespace Com.Telerik.Widget.List.SwipeActionsBehavior that two settings views import
// beside the class of that name. It compiles only in the UI assembly (excluded from stubs/Android/Android.csproj):
// its listener is handed to the class through the AddListener extension below.
using Android.Views;

namespace Com.Telerik.Widget.List.SwipeActionsBehavior
{
  public interface ISwipeActionsListener
  {
    void OnExecuteFinished( SwipeActionEvent p0 );
    void OnSwipeEnded( SwipeActionEvent p0 );
    void OnSwipeProgressChanged( SwipeActionEvent p0 );
    void OnSwipeStarted( SwipeActionEvent p0 );
    void OnSwipeStateChanged( SwipeActionsState p0, SwipeActionsState p1 );
  }

  public class SwipeActionEvent : Java.Lang.Object
  {
    private readonly SwipeActionsBehaviorBase.SwipeActionEvent moEvent;

    public SwipeActionEvent( SwipeActionsBehaviorBase.SwipeActionEvent poEvent )
    {
      moEvent = poEvent;
    }

    public View SwipeView()
    {
      return moEvent.SwipeView();
    }
  }

  public class SwipeActionsState : Java.Lang.Object
  {
    public SwipeActionsState( SwipeActionsBehaviorBase.SwipeActionsState poState )
    {
      State = poState;
    }

    public SwipeActionsBehaviorBase.SwipeActionsState State { get; private set; }
  }

  public static class SwipeActionsListenerExtensions
  {
    public static void AddListener( this SwipeActionsBehaviorBase poBehavior, ISwipeActionsListener poListener )
    {
      poBehavior.AddListener( new cListener( poListener ) );
    }

    private class cListener : Java.Lang.Object, SwipeActionsBehaviorBase.ISwipeActionsListener
    {
      private readonly ISwipeActionsListener moListener;

      public cListener( ISwipeActionsListener poListener )
      {
        moListener = poListener;
      }

      public void OnExecuteFinished( SwipeActionsBehaviorBase.SwipeActionEvent p0 ) => moListener.OnExecuteFinished( new SwipeActionEvent( p0 ) );
      public void OnSwipeEnded( SwipeActionsBehaviorBase.SwipeActionEvent p0 ) => moListener.OnSwipeEnded( new SwipeActionEvent( p0 ) );
      public void OnSwipeProgressChanged( SwipeActionsBehaviorBase.SwipeActionEvent p0 ) => moListener.OnSwipeProgressChanged( new SwipeActionEvent( p0 ) );
      public void OnSwipeStarted( SwipeActionsBehaviorBase.SwipeActionEvent p0 ) => moListener.OnSwipeStarted( new SwipeActionEvent( p0 ) );
      public void OnSwipeStateChanged( SwipeActionsBehaviorBase.SwipeActionsState p0, SwipeActionsBehaviorBase.SwipeActionsState p1 )
        => moListener.OnSwipeStateChanged( new SwipeActionsState( p0 ), new SwipeActionsState( p1 ) );
    }
  }
}
