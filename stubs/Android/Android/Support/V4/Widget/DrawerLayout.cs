// Stand-in for the Android support library (v4): a drawer layout whose drawers (children with a start/end layout_gravity) are shown only while open.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Support.V4.Widget
{
  using View = Android.Views.View;

  public class DrawerLayout : ViewGroup
  {
    public interface IDrawerListener
    {
      void OnDrawerClosed( View poDrawerView );
      void OnDrawerOpened( View poDrawerView );
      void OnDrawerSlide( View poDrawerView, float pfSlideOffset );
      void OnDrawerStateChanged( int piNewState );
    }

    private readonly List<IDrawerListener> moListeners = new List<IDrawerListener>();
    private readonly HashSet<View> moOpen = new HashSet<View>();

    public DrawerLayout( Context poContext ) : base( poContext )
    {
    }

    public void AddDrawerListener( IDrawerListener poListener ) => moListeners.Add( poListener );

    /// <summary>A drawer comes in closed.</summary>
    public override void AddView( View poChild, int piIndex )
    {
      base.AddView( poChild, piIndex );
      if ( DrawerGravity( poChild ) != 0 )
        poChild.Visibility = ViewStates.Gone;
    }

    public bool IsDrawerOpen( int piGravity )
    {
      View loDrawer = FindDrawer( piGravity );
      return loDrawer != null && moOpen.Contains( loDrawer );
    }

    public void OpenDrawer( int piGravity )
    {
      View loDrawer = FindDrawer( piGravity );
      // Opening a side that has no drawer does nothing here, whereas the library's OpenDrawer
      // throws IllegalArgumentException. A drawer opens at once in this stub. Listeners get one
      // slide to 1 and then OnDrawerOpened, synchronously, and OnDrawerStateChanged is never
      // raised. The library animates the drawer and reports its state changes.
      if ( loDrawer == null || !moOpen.Add( loDrawer ) )
        return;
      loDrawer.Visibility = ViewStates.Visible;
      foreach ( IDrawerListener loListener in moListeners.ToArray() )
      {
        loListener.OnDrawerSlide( loDrawer, 1f );
        loListener.OnDrawerOpened( loDrawer );
      }
    }

    public void CloseDrawer( int piGravity )
    {
      View loDrawer = FindDrawer( piGravity );
      if ( loDrawer != null )
        Close( loDrawer );
    }

    public void CloseDrawers()
    {
      foreach ( View loDrawer in new List<View>( moOpen ) )
        Close( loDrawer );
    }

    private void Close( View poDrawer )
    {
      if ( !moOpen.Remove( poDrawer ) )
        return;
      poDrawer.Visibility = ViewStates.Gone;
      foreach ( IDrawerListener loListener in moListeners.ToArray() )
      {
        loListener.OnDrawerSlide( poDrawer, 0f );
        loListener.OnDrawerClosed( poDrawer );
      }
    }

    private View FindDrawer( int piGravity )
    {
      int liSide = ( piGravity & 7 ) == 5 || piGravity == Android.Support.V4.View.GravityCompat.End ? 2 : 1;
      for ( int i = 0; i < ChildCount; i++ )
        if ( DrawerGravity( GetChildAt( i ) ) == liSide )
          return GetChildAt( i );
      return null;
    }

    /// <summary>1 for a drawer at the start (left), 2 at the end (right), 0 for content, from the child's layout_gravity.</summary>
    private static int DrawerGravity( View poChild )
    {
      string ltGravity;
      if ( !poChild.LayoutAttributes.TryGetValue( "layout_gravity", out ltGravity ) || ltGravity == null )
        return 0;
      ltGravity = ltGravity.ToLowerInvariant();
      if ( ltGravity.Contains( "start" ) || ltGravity.Contains( "left" ) )
        return 1;
      return ltGravity.Contains( "end" ) || ltGravity.Contains( "right" ) ? 2 : 0;
    }
  }
}
