// Stand-in for Telerik UI for Android: the list adapters. Their rows are the items (under group headers for the data-source
// adapter), the swipe content below a swiped item and the load-on-demand view at the end, handed to the RecyclerView.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Telerik.Android.Common;

namespace Com.Telerik.Widget.List
{
  public class ListViewAdapter : RecyclerView.Adapter
  {
    private const int ITEM = 0, GROUP = 1, SWIPE = 2, LOAD = 3;

    private IList mcolItems = new List<object>();
    private List<cRow> mcolRows;

    public ListViewAdapter( IList items )
    {
      Items = items;
    }

    /// <summary>A row of the list: an item or group header (its position among the entries and its value), the swipe content or the load view.</summary>
    private class cRow
    {
      public int Kind;
      public int Position;
      public Java.Lang.Object Value;
    }

    internal RadListView Owner { get; set; }

    /// <summary>The adapter's own copy of the items.</summary>
    public IList Items
    {
      get { return mcolItems; }
      set { mcolItems = new List<object>( ( value ?? new List<object>() ).Cast<object>() ); }
    }

    public void Add( Java.Lang.Object item )
    {
      mcolItems.Add( item );
    }

    public virtual bool Remove( Java.Lang.Object item )
    {
      if( !mcolItems.Contains( item ) )
        return false;
      mcolItems.Remove( item );
      NotifyDataSetChanged();
      return true;
    }

    /// <summary>The entry (item, or group key of a header) at this position as last shown.</summary>
    public Java.Lang.Object GetItem( int position )
    {
      return Rows().First( lR => lR.Kind != SWIPE && lR.Kind != LOAD && lR.Position == position ).Value;
    }

    /// <summary>The position of the item shown at this row (-1: a header, swipe content or load view).</summary>
    internal int PositionOfRow( int row )
    {
      return Rows()[ row ].Kind == ITEM ? Rows()[ row ].Position : -1;
    }

    public void NotifyLoadingFinished()
    {
      Owner?.Behavior<LoadOnDemandBehavior>()?.OnLoadingFinished();
      NotifyDataSetChanged();
    }

    /// <summary>The items as shown, with group keys as header entries (the data-source adapter groups and sorts).</summary>
    internal virtual IEnumerable<KeyValuePair<Java.Lang.Object, bool>> Entries()
    {
      return mcolItems.Cast<Java.Lang.Object>().Select( lI => new KeyValuePair<Java.Lang.Object, bool>( lI, false ) );
    }

    public override int ItemCount
    {
      get
      {
        mcolRows = null;
        return Rows().Count;
      }
    }

    private List<cRow> Rows()
    {
      if( mcolRows != null )
        return mcolRows;
      var loSwipe = Owner?.Behavior<SwipeActionsBehavior>();
      var loLoad = Owner?.Behavior<LoadOnDemandBehavior>();
      mcolRows = new List<cRow>();
      int liPosition = 0;
      foreach( var loEntry in Entries() )
      {
        mcolRows.Add( new cRow { Kind = loEntry.Value ? GROUP : ITEM, Position = liPosition++, Value = loEntry.Key } );
        if( loSwipe != null && loSwipe.SwipedPosition == liPosition - 1 )
          mcolRows.Add( new cRow { Kind = SWIPE, Position = loSwipe.SwipedPosition } );
      }
      if( loLoad?.ManualView != null && loLoad.Mode == LoadOnDemandBehavior.LoadOnDemandMode.Manual )
        mcolRows.Add( new cRow { Kind = LOAD } );
      return mcolRows;
    }

    public override int GetItemViewType( int position )
    {
      return Rows()[ position ].Kind;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder( ViewGroup parent, int viewType )
    {
      if( viewType == GROUP )
        return OnCreateGroupViewHolder( parent, viewType );
      if( viewType == SWIPE )
        return OnCreateSwipeContentHolder( parent );
      if( viewType == LOAD )
        return new ListViewHolder( Owner.Behavior<LoadOnDemandBehavior>().ManualView );
      var loHolder = OnCreateItemViewHolder( parent, viewType );
      loHolder.ItemView.Click += ( s, e ) => Owner?.OnItemTapped( Rows()[ loHolder.Row ].Position );
      return loHolder;
    }

    public override void OnBindViewHolder( RecyclerView.ViewHolder holder, int position )
    {
      var loHolder = (ListViewHolder)holder;
      var loRow = Rows()[ position ];
      loHolder.Row = position;
      if( loRow.Kind == ITEM )
        OnBindItemViewHolder( loHolder, loRow.Value );
      else if( loRow.Kind == GROUP )
        OnBindGroupViewHolder( loHolder, loRow.Value );
      else if( loRow.Kind == SWIPE )
      {
        OnBindSwipeContentHolder( loHolder, loRow.Position );
        Owner.Behavior<SwipeActionsBehavior>().OnSwipeContentShown( loHolder.ItemView );
      }
    }

    public virtual ListViewHolder OnCreateItemViewHolder( ViewGroup parent, int viewType )
    {
      return new ListViewHolder( new TextView( parent.Context ) );
    }

    public virtual void OnBindItemViewHolder( ListViewHolder holder, Java.Lang.Object entity )
    {
      ( (TextView)holder.ItemView ).Text = (string)entity;
    }

    public virtual ListViewHolder OnCreateGroupViewHolder( ViewGroup parent, int viewType )
    {
      return new ListViewHolder( new TextView( parent.Context ) );
    }

    public virtual void OnBindGroupViewHolder( ListViewHolder holder, Java.Lang.Object groupKey )
    {
      ( (TextView)holder.ItemView ).Text = (string)groupKey;
    }

    public virtual ListViewHolder OnCreateSwipeContentHolder( ViewGroup parent )
    {
      return new ListViewHolder( new View( parent.Context ) );
    }

    public virtual void OnBindSwipeContentHolder( ListViewHolder holder, int position )
    {
    }
  }

  public class ListViewDataSourceAdapter : ListViewAdapter
  {
    private readonly List<IFunction> mcolGroupDescriptors = new List<IFunction>();
    private readonly List<IFunction2> mcolSortDescriptors = new List<IFunction2>();

    public ListViewDataSourceAdapter( IList items ) : base( items )
    {
    }

    public void AddGroupDescriptor( IFunction descriptor )
    {
      mcolGroupDescriptors.Add( descriptor );
      NotifyDataSetChanged();
    }

    public void AddSortDescriptor( IFunction2 descriptor )
    {
      mcolSortDescriptors.Add( descriptor );
      NotifyDataSetChanged();
    }

    /// <summary>The items sorted by the sort descriptors (stable, first descriptor first), under a header for each key of
    /// the first group descriptor, the groups in the order of their first item.</summary>
    internal override IEnumerable<KeyValuePair<Java.Lang.Object, bool>> Entries()
    {
      IEnumerable<Java.Lang.Object> lcolItems = Items.Cast<Java.Lang.Object>();
      foreach( var loSort in Enumerable.Reverse( mcolSortDescriptors ) )
        lcolItems = lcolItems.OrderBy( lI => lI, Comparer<Java.Lang.Object>.Create( ( lA, lB ) => (int)loSort.Apply( lA, lB ) ) ).ToList();
      if( mcolGroupDescriptors.Count == 0 )
        return lcolItems.Select( lI => new KeyValuePair<Java.Lang.Object, bool>( lI, false ) ).ToList();
      var loGroup = mcolGroupDescriptors[ 0 ];
      return lcolItems.Select( lI => new KeyValuePair<Java.Lang.Object, Java.Lang.Object>( loGroup.Apply( lI ), lI ) )
        .GroupBy( lP => (string)lP.Key )
        .SelectMany( lG => new[] { new KeyValuePair<Java.Lang.Object, bool>( lG.First().Key, true ) }
          .Concat( lG.Select( lP => new KeyValuePair<Java.Lang.Object, bool>( lP.Value, false ) ) ) )
        .ToList();
    }
  }
}
