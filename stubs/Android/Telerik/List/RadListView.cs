// Stand-in for Telerik UI for Android: the list view, a RecyclerView whose rows come from its ListViewAdapter and whose behaviours are told of taps.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;

namespace Com.Telerik.Widget.List
{
  public class RadListView : RecyclerView
  {
    private readonly List<ListViewBehavior> mcolBehaviors = new List<ListViewBehavior>();
    private readonly List<IItemClickListener> mcolItemClickListeners = new List<IItemClickListener>();

    public RadListView( Context context ) : base( context )
    {
    }

    public interface IItemClickListener
    {
      void OnItemClick( int itemPosition, MotionEvent motionEvent );
    }

    public override void SetAdapter( Adapter adapter )
    {
      if( adapter is ListViewAdapter loAdapter )
        loAdapter.Owner = this;
      base.SetAdapter( adapter );
    }

    public void AddBehavior( ListViewBehavior behavior )
    {
      mcolBehaviors.Add( behavior );
      behavior.Owner = this;
      GetAdapter()?.NotifyDataSetChanged();
    }

    public void RemoveBehavior( ListViewBehavior behavior )
    {
      mcolBehaviors.Remove( behavior );
      if( !mcolBehaviors.Contains( behavior ) )
        behavior.Owner = null;
      GetAdapter()?.NotifyDataSetChanged();
    }

    public void AddItemClickListener( IItemClickListener listener )
    {
      mcolItemClickListeners.Add( listener );
    }

    /// <summary>The swipe gesture on the item shown at this row (child index): its swipe content opens below it.</summary>
    public void Swipe( int row )
    {
      Behavior<SwipeActionsBehavior>()?.Swipe( ( (ListViewAdapter)GetAdapter() ).PositionOfRow( row ) );
    }

    internal T Behavior<T>() where T : ListViewBehavior
    {
      return mcolBehaviors.OfType<T>().FirstOrDefault();
    }

    /// <summary>A tap on the row of the item at this adapter position.</summary>
    internal void OnItemTapped( int position )
    {
      foreach( var loListener in mcolItemClickListeners.ToList() )
        loListener.OnItemClick( position, null );
      foreach( var loSelection in mcolBehaviors.OfType<SelectionBehavior>().ToList() )
        loSelection.OnItemTapped( position );
    }
  }

  public abstract class ListViewBehavior : Java.Lang.Object
  {
    /// <summary>The list the behaviour is added to (null when removed).</summary>
    internal RadListView Owner { get; set; }
  }

  public class ListViewHolder : RecyclerView.ViewHolder
  {
    public ListViewHolder( View itemView ) : base( itemView )
    {
    }

    /// <summary>The row of the list this holder was last bound to.</summary>
    internal int Row { get; set; }
  }
}
