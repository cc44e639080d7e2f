// Stand-in for the Android host: an activity, driven through its lifecycle by the host (AndroidHost), the application and services.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
  public partial class Activity : ContextWrapper
  {
    /// <summary>0 new, 1 created, 2 started, 3 resumed, 4 destroyed.</summary>
    internal int miState;

    public Intent Intent { get; set; }
    public bool IsFinishing { get; internal set; }
    public string Title { get; set; }

    /// <summary>The window's content frame the content view is put in (Android.Resource.Id.Content).</summary>
    public ViewGroup WindowContent { get; }

    public Activity()
    {
      WindowContent = new Android.Widget.FrameLayout( this ) { Id = Android.Resource.Id.Content };
    }

    public LayoutInflater LayoutInflater => LayoutInflater.From( this );

    public View CurrentFocus => WindowContent.FindFocus();

    protected virtual void OnCreate( Bundle savedInstanceState )
    {
    }

    protected virtual void OnPostCreate( Bundle savedInstanceState )
    {
    }

    public virtual void OnPostCreate( Bundle savedInstanceState, PersistableBundle persistentState )
    {
      OnPostCreate( savedInstanceState );
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnRestart()
    {
    }

    protected virtual void OnResume()
    {
    }

    protected virtual void OnPause()
    {
    }

    protected virtual void OnStop()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    protected virtual void OnNewIntent( Intent intent )
    {
    }

    public virtual void OnBackPressed() => Finish();

    public virtual bool OnOptionsItemSelected( IMenuItem item ) => false;

    public virtual void OnConfigurationChanged( Android.Content.Res.Configuration newConfig )
    {
    }

    /// <summary>
    /// The touch event is not passed to any view, and the result is always false. Android instead
    /// dispatches the event through the window to its views.
    /// </summary>
    public virtual bool DispatchTouchEvent( MotionEvent ev ) => false;

    public virtual void SetContentView( int layoutResID )
    {
      WindowContent.RemoveAllViews();
      LayoutInflater.Inflate( layoutResID, WindowContent, true );
    }

    public virtual void SetContentView( View view )
    {
      WindowContent.RemoveAllViews();
      WindowContent.AddView( view );
    }

    public View FindViewById( int id ) => WindowContent.FindViewById( id );

    public T FindViewById<T>( int id ) where T : View => (T)FindViewById( id );

    public void RunOnUiThread( Action action ) => AndroidHost.RunOnUiThread( action );

    /// <summary>
    /// The request code is dropped and the intent is started as a plain activity, so no result is
    /// delivered for it. Android instead returns the result to the calling activity.
    /// </summary>
    public virtual void StartActivityForResult( Intent intent, int requestCode ) => StartActivity( intent );

    public virtual void Finish() => AndroidHost.Finish( this );

    // The host drives the lifecycle through these.
    internal void PerformCreate( Bundle bundle )
    {
      miState = 1;
      OnCreate( bundle );
    }

    internal void PerformStart( bool restart, Intent newIntent )
    {
      if ( restart )
        OnRestart();
      miState = 2;
      OnStart();
      if ( !restart )
        OnPostCreate( null );
      if ( newIntent != null )
        PerformNewIntent( newIntent );
    }

    internal void PerformNewIntent( Intent intent )
    {
      Intent = intent;
      OnNewIntent( intent );
    }

    internal void PerformResume()
    {
      miState = 3;
      OnResume();
    }

    internal void PerformPause()
    {
      if ( miState < 3 )
        return;
      miState = 2;
      OnPause();
    }

    internal void PerformStop()
    {
      if ( miState != 2 )
        return;
      miState = 1;
      OnStop();
    }

    internal void PerformDestroy()
    {
      PerformPause();
      PerformStop();
      miState = 4;
      OnDestroy();
    }
  }

  public partial class Application : ContextWrapper
  {
    static Application moApplication;

    /// <summary>The app context: one application object for the whole run.</summary>
    public static Context Context => moApplication ??= new Application();
  }

  public abstract partial class Service : ContextWrapper
  {
    public virtual void OnCreate()
    {
    }

    public abstract IBinder OnBind( Intent intent );

    public virtual bool OnUnbind( Intent intent ) => false;

    public virtual void OnDestroy()
    {
    }
  }

  [AttributeUsage( AttributeTargets.Class )]
  public sealed class ActivityAttribute : Attribute
  {
    public bool MainLauncher { get; set; }
    public string Label { get; set; }
    public string Theme { get; set; }
    public string Name { get; set; }
    public ScreenOrientation ScreenOrientation { get; set; }
    public LaunchMode LaunchMode { get; set; }
    public SoftInput WindowSoftInputMode { get; set; }
    public bool NoHistory { get; set; }
  }

  [AttributeUsage( AttributeTargets.Class )]
  public sealed class ServiceAttribute : Attribute
  {
    public bool Exported { get; set; }
  }

  public enum PopBackStackFlags
  {
    None = 0,
    Inclusive = 1,
  }
}
