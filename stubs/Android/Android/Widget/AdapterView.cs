// Stand-in for the Android host: adapters and the views that show them; items are the adapter's views as plain children.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
  public interface IAdapter
  {
    int Count { get; }
    Java.Lang.Object GetItem( int position );
    long GetItemId( int position );
    View GetView( int position, View convertView, ViewGroup parent );
  }

  public interface IListAdapter : IAdapter
  {
  }

  public interface ISpinnerAdapter : IAdapter
  {
  }

  public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
  {
    /// <summary>Raised by NotifyDataSetChanged; the adapter views rebuild their children on it.</summary>
    internal event Action Changed;

    public abstract int Count { get; }
    public abstract Java.Lang.Object GetItem( int position );
    public abstract long GetItemId( int position );
    public abstract View GetView( int position, View convertView, ViewGroup parent );

    public virtual void NotifyDataSetChanged() => Changed?.Invoke();
  }

  public abstract partial class BaseAdapter<T> : BaseAdapter
  {
    public abstract T this[ int position ] { get; }

    public override Java.Lang.Object GetItem( int position ) => this[position] as Java.Lang.Object;
  }

  /// <summary>One view per item from the given layout; the item's text goes into the text view of the given id.</summary>
  public partial class ArrayAdapter<T> : BaseAdapter<T>
  {
    readonly Context moContext;
    readonly int miResource, miTextViewResourceId;
    readonly IList<T> moObjects;

    public ArrayAdapter( Context context, int resource, int textViewResourceId, IList<T> objects )
    {
      (moContext, miResource, miTextViewResourceId, moObjects) = (context, resource, textViewResourceId, objects);
    }

    public ArrayAdapter( Context context, int resource, IList<T> objects ) : this( context, resource, 0, objects )
    {
    }

    public override int Count => moObjects.Count;
    public override T this[ int position ] => moObjects[position];
    public override long GetItemId( int position ) => position;

    public override View GetView( int position, View convertView, ViewGroup parent )
    {
      View loView = convertView ?? LayoutInflater.From( moContext ).Inflate( miResource, parent, false );
      ( (TextView)( miTextViewResourceId == 0 ? loView : loView.FindViewById( miTextViewResourceId ) ) ).Text = moObjects[position]?.ToString();
      return loView;
    }
  }

  public abstract partial class AdapterView : ViewGroup
  {
    IAdapter moAdapter;

    protected AdapterView( Context context ) : base( context )
    {
    }

    /// <summary>Setting the adapter (and its changes) rebuilds the children, one per item.</summary>
    protected IAdapter RawAdapter
    {
      get => moAdapter;
      set
      {
        if ( moAdapter is BaseAdapter loOld )
          loOld.Changed -= Rebuild;
        moAdapter = value;
        if ( moAdapter is BaseAdapter loNew )
          loNew.Changed += Rebuild;
        Rebuild();
      }
    }

    public int Count => moAdapter?.Count ?? 0;

    public event EventHandler<ItemClickEventArgs> ItemClick;

    void Rebuild()
    {
      RemoveAllViews();
      // Every item's view is built at once and none is recycled. Platform adapter views create
      // only the visible item views, during layout.
      for ( int i = 0; i < Count; i++ )
        AddView( moAdapter.GetView( i, null, this ) );
    }

    public Java.Lang.Object GetItemAtPosition( int position ) => moAdapter?.GetItem( position );

    public long GetItemIdAtPosition( int position ) => moAdapter?.GetItemId( position ) ?? long.MinValue;

    public virtual bool PerformItemClick( View view, int position, long id )
    {
      ItemClick?.Invoke( this, new ItemClickEventArgs( this, view, position, id ) );
      return ItemClick != null;
    }

    public class ItemClickEventArgs : EventArgs
    {
      public ItemClickEventArgs( AdapterView parent, View view, int position, long id )
      {
        (Parent, View, Position, Id) = (parent, view, position, id);
      }

      public AdapterView Parent { get; }
      public View View { get; }
      public int Position { get; }
      public long Id { get; }
    }

    public class ItemSelectedEventArgs : ItemClickEventArgs
    {
      public ItemSelectedEventArgs( AdapterView parent, View view, int position, long id ) : base( parent, view, position, id )
      {
      }
    }
  }

  public partial class AbsListView : AdapterView
  {
    public AbsListView( Context context ) : base( context )
    {
    }

    public int CheckedItemPosition { get; private set; } = -1;

    /// <summary>
    /// The choice mode is not consulted, so a position is always recorded. The platform ignores
    /// SetItemChecked while the list's choice mode is none, its default.
    /// </summary>
    public void SetItemChecked( int position, bool value )
    {
      if ( value )
        CheckedItemPosition = position;
      else if ( CheckedItemPosition == position )
        CheckedItemPosition = -1;
    }
  }

  public partial class ListView : AbsListView
  {
    public ListView( Context context ) : base( context )
    {
    }

    public IListAdapter Adapter
    {
      get => (IListAdapter)RawAdapter;
      set => RawAdapter = value;
    }
  }

  public partial class GridView : AbsListView
  {
    public GridView( Context context ) : base( context )
    {
    }

    public IListAdapter Adapter
    {
      get => (IListAdapter)RawAdapter;
      set => RawAdapter = value;
    }
  }

  /// <summary>A spinner: picking an item (SetSelection) raises ItemSelected.</summary>
  public partial class Spinner : AdapterView
  {
    public Spinner( Context context ) : base( context )
    {
    }

    public ISpinnerAdapter Adapter
    {
      get => (ISpinnerAdapter)RawAdapter;
      set => RawAdapter = value;
    }

    public int SelectedItemPosition { get; private set; } = -1;
    public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : GetItemAtPosition( SelectedItemPosition );

    public event EventHandler<ItemSelectedEventArgs> ItemSelected;

    public void SetSelection( int position )
    {
      // The selection is set and ItemSelected raised synchronously, even for the same position,
      // and nothing is selected until this is called. A platform spinner selects its first item on
      // layout and reports only changes.
      SelectedItemPosition = position;
      ItemSelected?.Invoke( this, new ItemSelectedEventArgs( this, GetChildAt( position ), position, GetItemIdAtPosition( position ) ) );
    }

    public override bool PerformItemClick( View view, int position, long id )
    {
      SetSelection( position );
      return base.PerformItemClick( view, position, id );
    }
  }
}
