// Stand-in for the Android support library (v4): the pager builds every page from its adapter as a child; only the current page is shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
  public class ViewPager : ViewGroup
  {
    public class PageSelectedEventArgs : EventArgs
    {
      public PageSelectedEventArgs( int piPosition )
      {
        Position = piPosition;
      }

      public int Position { get; private set; }
    }

    private PagerAdapter moAdapter;
    private readonly List<Java.Lang.Object> moItems = new List<Java.Lang.Object>();
    private int miCurrentItem;

    public ViewPager( Context poContext ) : base( poContext )
    {
    }

    public event EventHandler<PageSelectedEventArgs> PageSelected;

    /// <summary>
    /// The value is only stored, and every page is built whatever it is, unlike Android, which
    /// keeps just this many pages on each side of the current one.
    /// </summary>
    public int OffscreenPageLimit { get; set; } = 1;

    public PagerAdapter Adapter
    {
      get { return moAdapter; }
      set
      {
        if ( moAdapter != null )
        {
          DestroyItems();
          moAdapter.moPagers.Remove( this );
        }
        moAdapter = value;
        miCurrentItem = 0;
        if ( moAdapter == null )
          return;
        moAdapter.moPagers.Add( this );
        Populate();
      }
    }

    /// <summary>A page's view may come after its item (a fragment's view is made when its parent's is).</summary>
    public override void AddView( Android.Views.View poChild, int piIndex )
    {
      base.AddView( poChild, piIndex );
      if ( moAdapter != null )
        ShowCurrentPage();
    }

    public int CurrentItem
    {
      get { return miCurrentItem; }
      set
      {
        if ( moAdapter == null || moAdapter.Count == 0 )
          return;
        int liItem = Math.Max( 0, Math.Min( value, moAdapter.Count - 1 ) );
        if ( liItem == miCurrentItem )
          return;
        miCurrentItem = liItem;
        ShowCurrentPage();
        PageSelected?.Invoke( this, new PageSelectedEventArgs( liItem ) );
      }
    }

    /// <summary>Drops the pages and builds them again from the adapter (on a new adapter and on its change notice).</summary>
    internal void Populate()
    {
      DestroyItems();
      moAdapter.StartUpdate( this );
      for ( int i = 0; i < moAdapter.Count; i++ )
        moItems.Add( moAdapter.InstantiateItem( this, i ) );
      moAdapter.FinishUpdate( this );
      miCurrentItem = Math.Max( 0, Math.Min( miCurrentItem, moAdapter.Count - 1 ) );
      ShowCurrentPage();
    }

    private void DestroyItems()
    {
      if ( moItems.Count == 0 )
        return;
      moAdapter.StartUpdate( this );
      for ( int i = 0; i < moItems.Count; i++ )
        moAdapter.DestroyItem( this, i, moItems[i] );
      moAdapter.FinishUpdate( this );
      moItems.Clear();
    }

    private void ShowCurrentPage()
    {
      for ( int i = 0; i < ChildCount; i++ )
      {
        Android.Views.View loChild = GetChildAt( i );
        int liPage = moItems.FindIndex( o => o != null && moAdapter.IsViewFromObject( loChild, o ) );
        loChild.Visibility = liPage == miCurrentItem ? ViewStates.Visible : ViewStates.Gone;
      }
    }
  }

  public abstract class PagerAdapter : Java.Lang.Object
  {
    internal readonly List<ViewPager> moPagers = new List<ViewPager>();

    public abstract int Count { get; }

    public abstract bool IsViewFromObject( Android.Views.View poView, Java.Lang.Object poObject );

    public virtual Java.Lang.Object InstantiateItem( ViewGroup poContainer, int piPosition )
    {
      throw new NotSupportedException( "Required method InstantiateItem was not overridden" );
    }

    public virtual void DestroyItem( ViewGroup poContainer, int piPosition, Java.Lang.Object poObject )
    {
      throw new NotSupportedException( "Required method DestroyItem was not overridden" );
    }

    public virtual void StartUpdate( ViewGroup poContainer )
    {
    }

    public virtual void FinishUpdate( ViewGroup poContainer )
    {
    }

    public void NotifyDataSetChanged()
    {
      // Each pager destroys and rebuilds all its pages here, while Android asks the adapter's
      // GetItemPosition for each page and keeps the pages it reports as unchanged.
      foreach ( ViewPager loPager in moPagers.ToArray() )
        loPager.Populate();
    }
  }

  public static class GravityCompat
  {
    public const int Start = 8388611;
    public const int End = 8388613;
  }
}
