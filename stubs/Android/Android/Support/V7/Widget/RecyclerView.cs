// Stand-in for the Android support library (v7): a list that builds one child per adapter item through view holders, again on every change notice.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Support.V7.Widget
{
  public partial class RecyclerView : ViewGroup
  {
    private Adapter moAdapter;
    private LayoutManager moLayoutManager;
    private readonly List<ViewHolder> moHolders = new List<ViewHolder>();

    public RecyclerView( Context context ) : base( context )
    {
    }

    public virtual void SetAdapter( Adapter poAdapter )
    {
      moAdapter?.moRecyclerViews.Remove( this );
      moAdapter = poAdapter;
      moAdapter?.moRecyclerViews.Add( this );
      Rebuild();
    }

    public Adapter GetAdapter() => moAdapter;

    public void SetLayoutManager( LayoutManager poLayoutManager ) => moLayoutManager = poLayoutManager;

    /// <summary>One child per item: the adapter creates a holder for the item's view type and binds it.</summary>
    internal void Rebuild()
    {
      // Each item gets a fresh holder and view on every rebuild, with no recycling, and no layout
      // manager is needed. The library's RecyclerView binds only visible items, reuses holders and
      // shows nothing without a layout manager.
      RemoveAllViews();
      moHolders.Clear();
      if ( moAdapter == null )
        return;
      int liCount = moAdapter.ItemCount;
      for ( int i = 0; i < liCount; i++ )
      {
        int liViewType = moAdapter.GetItemViewType( i );
        ViewHolder loHolder = moAdapter.OnCreateViewHolder( this, liViewType );
        moAdapter.OnBindViewHolder( loHolder, i );
        moHolders.Add( loHolder );
      }
      bool lbReverse = ( moLayoutManager as LinearLayoutManager )?.ReverseLayout == true;
      for ( int i = 0; i < moHolders.Count; i++ )
        AddView( moHolders[lbReverse ? moHolders.Count - 1 - i : i].ItemView );
    }

    public abstract partial class Adapter : Java.Lang.Object
    {
      internal readonly List<RecyclerView> moRecyclerViews = new List<RecyclerView>();

      public abstract int ItemCount { get; }

      public abstract ViewHolder OnCreateViewHolder( ViewGroup poParent, int piViewType );

      public abstract void OnBindViewHolder( ViewHolder poHolder, int piPosition );

      public virtual int GetItemViewType( int piPosition ) => 0;

      public void NotifyDataSetChanged()
      {
        foreach ( RecyclerView loView in moRecyclerViews.ToArray() )
          loView.Rebuild();
      }
    }

    public abstract partial class ViewHolder : Java.Lang.Object
    {
      protected ViewHolder( View poItemView )
      {
        ItemView = poItemView;
      }

      public View ItemView { get; private set; }
    }

    public abstract partial class LayoutManager : Java.Lang.Object
    {
    }
  }

  public class LinearLayoutManager : RecyclerView.LayoutManager
  {
    public const int Horizontal = 0;

    /// <summary>
    /// The orientation argument is ignored, and only the reverse flag is kept.
    /// </summary>
    public LinearLayoutManager( Context poContext, int piOrientation, bool pbReverseLayout )
    {
      ReverseLayout = pbReverseLayout;
    }

    public bool ReverseLayout { get; set; }
  }
}
