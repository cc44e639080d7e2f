// Stand-in for the Android support library (v7): the app-compat activity, its toolbar action bar, the drawer toggle and the app-compat alert dialog.
using Android.Content;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Android.Support.V7.App
{
  public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
  {
    public ActionBar SupportActionBar { get; private set; }

    /// <summary>The toolbar becomes the action bar: its navigation button is "home" for OnOptionsItemSelected.</summary>
    public void SetSupportActionBar( Toolbar poToolbar )
    {
      SupportActionBar = poToolbar == null ? null : new ActionBar( poToolbar );
      if ( poToolbar != null )
        poToolbar.NavigationDefault = () => OnOptionsItemSelected( new Android.Support.Design.Widget.NavigationMenuItem( Android.Resource.Id.Home, null ) );
    }
  }

  public class ActionBar : Java.Lang.Object
  {
    private readonly Toolbar moToolbar;

    internal ActionBar( Toolbar poToolbar )
    {
      moToolbar = poToolbar;
    }

    public string Title
    {
      get { return moToolbar.Title; }
      set { moToolbar.Title = value; }
    }

    public void SetDisplayHomeAsUpEnabled( bool pbShowHomeAsUp )
    {
      if ( pbShowHomeAsUp )
        moToolbar.EnsureNavigationButton();
    }

    public void SetDisplayShowTitleEnabled( bool pbShowTitle ) => moToolbar.ShowTitle = pbShowTitle;
  }

  /// <summary>Ties a drawer to the toolbar's navigation button: a tap opens or closes the start drawer.</summary>
  public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
  {
    private readonly DrawerLayout moDrawerLayout;

    public ActionBarDrawerToggle( Android.App.Activity poActivity, DrawerLayout poDrawerLayout, Toolbar poToolbar, int piOpenDrawerContentDescRes, int piCloseDrawerContentDescRes )
    {
      moDrawerLayout = poDrawerLayout;
      if ( poToolbar != null )
      {
        poToolbar.EnsureNavigationButton();
        poToolbar.NavigationClick += ( s, e ) => Toggle();
      }
    }

    private void Toggle()
    {
      if ( moDrawerLayout.IsDrawerOpen( Android.Support.V4.View.GravityCompat.Start ) )
        moDrawerLayout.CloseDrawer( Android.Support.V4.View.GravityCompat.Start );
      else
        moDrawerLayout.OpenDrawer( Android.Support.V4.View.GravityCompat.Start );
    }

    /// <summary>The indicator icon follows the drawer state on a device; nothing is drawn here.</summary>
    public void SyncState()
    {
    }

    public virtual void OnConfigurationChanged( Configuration poNewConfig )
    {
    }

    public virtual bool OnOptionsItemSelected( IMenuItem poItem )
    {
      if ( poItem == null || poItem.ItemId != Android.Resource.Id.Home )
        return false;
      Toggle();
      return true;
    }

    public virtual void OnDrawerClosed( View poDrawerView ) { }
    public virtual void OnDrawerOpened( View poDrawerView ) { }
    public virtual void OnDrawerSlide( View poDrawerView, float pfSlideOffset ) { }
    public virtual void OnDrawerStateChanged( int piNewState ) { }
  }

  /// <summary>The app-compat alert dialog; the app names it only in an alias.</summary>
  public class AlertDialog : Android.App.Dialog
  {
    protected AlertDialog( Context poContext ) : base( poContext )
    {
    }
  }
}
