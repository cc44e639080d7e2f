// Stand-in for Telerik UI for Android: the list behaviours (swipe actions, sticky headers, selection, load on demand); they keep
// their listeners and are triggered through the list (a tap on a row, a tap on the load view, RadListView.Swipe).
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Com.Telerik.Widget.List
{
  /// <summary>The types and listeners of SwipeActionsBehavior, declared one level up so that the namespace
  /// Com.Telerik.Widget.List.SwipeActionsBehavior the UI compiles (Telerik/UI/SwipeActionsBehaviorNamespace.cs) can name them.</summary>
  public abstract class SwipeActionsBehaviorBase : ListViewBehavior
  {
    private readonly List<ISwipeActionsListener> mcolListeners = new List<ISwipeActionsListener>();
    private View moSwipeView;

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
      private readonly View moSwipeView;

      public SwipeActionEvent( View swipeView )
      {
        moSwipeView = swipeView;
      }

      public View SwipeView()
      {
        return moSwipeView;
      }
    }

    public class SwipeActionsState : Java.Lang.Object
    {
    }

    public int SwipeLimitStart { get; set; }

    private int miSwipeThresholdStart, miSwipeThresholdEnd;

    /// <summary>The adapter position of the item whose swipe content is shown (-1: none).</summary>
    internal int SwipedPosition { get; private set; } = -1;

    public void AddListener( ISwipeActionsListener listener )
    {
      mcolListeners.Add( listener );
    }

    public void SetSwipeThresholdStart( int threshold )
    {
      miSwipeThresholdStart = threshold;
    }

    public void SetSwipeThresholdEnd( int threshold )
    {
      miSwipeThresholdEnd = threshold;
    }

    /// <summary>Swipes the item at this adapter position: its swipe content is shown below it in the list.</summary>
    internal void Swipe( int position )
    {
      SwipedPosition = position;
      moSwipeView = null;
      Owner?.GetAdapter()?.NotifyDataSetChanged();
    }

    internal void OnSwipeContentShown( View swipeView )
    {
      if( moSwipeView != null )
        return;
      moSwipeView = swipeView;
      foreach( var loListener in mcolListeners.ToList() )
        loListener.OnSwipeStarted( new SwipeActionEvent( swipeView ) );
      foreach( var loListener in mcolListeners.ToList() )
        loListener.OnSwipeEnded( new SwipeActionEvent( swipeView ) );
    }

    /// <summary>Closes the swipe content once its action is done.</summary>
    public void EndExecute()
    {
      var loSwipeView = moSwipeView;
      SwipedPosition = -1;
      moSwipeView = null;
      Owner?.GetAdapter()?.NotifyDataSetChanged();
      foreach( var loListener in mcolListeners.ToList() )
        loListener.OnExecuteFinished( new SwipeActionEvent( loSwipeView ) );
    }
  }

  public class SwipeActionsBehavior : SwipeActionsBehaviorBase
  {
  }

  public class StickyHeaderBehavior : ListViewBehavior
  {
  }

  public class SelectionBehavior : ListViewBehavior
  {
    private readonly List<ISelectionChangedListener> mcolListeners = new List<ISelectionChangedListener>();
    private int miSelected = -1;

    public enum SelectionMode
    {
      Single
    }

    public enum SelectionOnTouch
    {
      Always
    }

    public interface ISelectionChangedListener
    {
      void OnItemIsSelectedChanged( int position, bool newValue );
    }

    private SelectionMode meMode;
    private SelectionOnTouch meOnTouch;

    public void SetSelectionMode( SelectionMode mode )
    {
      meMode = mode;
    }

    public void SetSelectionOnTouch( SelectionOnTouch onTouch )
    {
      meOnTouch = onTouch;
    }

    public void AddListener( ISelectionChangedListener listener )
    {
      mcolListeners.Add( listener );
    }

    /// <summary>A tap selects the item (single mode: the one selected before is deselected first).</summary>
    internal void OnItemTapped( int position )
    {
      int liPrevious = miSelected;
      miSelected = position;
      foreach( var loListener in mcolListeners.ToList() )
      {
        if( liPrevious >= 0 )
          loListener.OnItemIsSelectedChanged( liPrevious, false );
        loListener.OnItemIsSelectedChanged( position, true );
      }
    }
  }

  public class LoadOnDemandBehavior : ListViewBehavior
  {
    private readonly List<ILoadOnDemandListener> mcolListeners = new List<ILoadOnDemandListener>();

    public enum LoadOnDemandMode
    {
      Manual
    }

    public interface ILoadOnDemandListener
    {
      void OnLoadStarted();
      void OnLoadFinished();
    }

    /// <summary>The manual view is the last row of the list; a tap on it starts loading.</summary>
    public LoadOnDemandBehavior( View manualDemandView, View automaticDemandView )
    {
      ManualView = manualDemandView;
      if( ManualView != null )
        ManualView.Click += ( s, e ) => { if( Owner != null ) StartLoad(); };
    }

    public LoadOnDemandMode Mode { get; set; }

    internal View ManualView { get; private set; }

    public void AddListener( ILoadOnDemandListener listener )
    {
      mcolListeners.Add( listener );
    }

    public void StartLoad()
    {
      foreach( var loListener in mcolListeners.ToList() )
        loListener.OnLoadStarted();
    }

    internal void OnLoadingFinished()
    {
      foreach( var loListener in mcolListeners.ToList() )
        loListener.OnLoadFinished();
    }
  }
}
