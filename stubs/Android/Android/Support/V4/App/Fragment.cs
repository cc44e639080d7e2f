// Stand-in for the Android support library (v4): fragments, the dialog fragment and the activity that hosts them; the host drives their lifecycle.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
  using View = Android.Views.View;

  public partial class Fragment : Java.Lang.Object
  {
    // lifecycle states, as the support library counts them
    internal const int INITIALIZING = 0, CREATED = 1, VIEW_CREATED = 2, STARTED = 3, RESUMED = 4;

    internal int miState = INITIALIZING;
    internal bool mbDetached;
    internal ViewGroup moContainer;

    public Fragment()
    {
    }

    /// <summary>Creates the fragment of a Java class name (as Java.Lang.Class gives it) with its arguments.</summary>
    public static Fragment Instantiate( Context poContext, string ptName, Bundle poArgs )
    {
      var loFragment = (Fragment)Activator.CreateInstance( Java.Lang.Class.ForName( ptName ).Type, true );
      loFragment.Arguments = poArgs;
      return loFragment;
    }

    public Bundle Arguments { get; set; }
    public string Tag { get; internal set; }
    public int Id { get; internal set; }
    public View View { get; private set; }
    public FragmentActivity Activity => FragmentManager?.Activity;
    public Context Context => Activity;
    public FragmentManager FragmentManager { get; internal set; }
    public bool RetainInstance { get; set; }
    public bool IsAdded => FragmentManager != null && FragmentManager.moAdded.Contains( this );
    public bool IsResumed => miState == RESUMED;

    private FragmentManager moChildFragmentManager;
    public FragmentManager ChildFragmentManager => moChildFragmentManager ?? ( moChildFragmentManager = new FragmentManager( null, this ) );

    public virtual LayoutInflater GetLayoutInflater( Bundle poSavedInstanceState ) => LayoutInflater.From( Activity );

    public virtual void OnAttach( Context poContext ) { }
    public virtual void OnCreate( Bundle poSavedInstanceState ) { }
    public virtual View OnCreateView( LayoutInflater poInflater, ViewGroup poContainer, Bundle poSavedInstanceState ) => null;
    public virtual void OnViewCreated( View poView, Bundle poSavedInstanceState ) { }
    public virtual void OnActivityCreated( Bundle poSavedInstanceState ) { }
    public virtual void OnStart() { }
    public virtual void OnResume() { }
    public virtual void OnPause() { }
    public virtual void OnStop() { }
    public virtual void OnDestroyView() { }
    public virtual void OnDestroy() { }
    public virtual void OnDetach() { }

    /// <summary>Moves the fragment up or down its lifecycle to the given state; the view from OnCreateView goes into the container.</summary>
    internal void MoveToState( int piTarget )
    {
      while ( miState < piTarget )
      {
        switch ( miState )
        {
          case INITIALIZING:
            OnAttach( Context );
            OnCreate( null );
            break;
          case CREATED:
            PerformCreateView();
            OnActivityCreated( null );
            break;
          case VIEW_CREATED:
            OnStart();
            PerformStart();
            break;
          case STARTED:
            OnResume();
            break;
        }
        miState++;
        moChildFragmentManager?.MoveAllToState( miState );
      }
      while ( miState > piTarget )
      {
        miState--;
        moChildFragmentManager?.MoveAllToState( miState );
        switch ( miState )
        {
          case STARTED:
            OnPause();
            break;
          case VIEW_CREATED:
            OnStop();
            PerformStop();
            break;
          case CREATED:
            OnDestroyView();
            PerformDestroyView();
            break;
          case INITIALIZING:
            OnDestroy();
            OnDetach();
            break;
        }
      }
    }

    internal virtual void PerformCreateView()
    {
      if ( moContainer == null && Id != 0 )
        moContainer = FragmentManager.FindContainer( Id ) ?? throw FragmentManager.NoContainer( this );
      View = OnCreateView( GetLayoutInflater( null ), moContainer, null );
      if ( View == null )
        return;
      moContainer?.AddView( View );
      OnViewCreated( View, null );
    }

    internal virtual void PerformStart() { }

    internal virtual void PerformStop() { }

    internal virtual void PerformDestroyView()
    {
      if ( View != null )
        moContainer?.RemoveView( View );
      View = null;
      // a container of an id is looked up again when the view is made again (the parent's view may be new by then)
      if ( Id > 0 )
        moContainer = null;
    }

    internal void SetView( View poView ) => View = poView;
  }

  /// <summary>A fragment shown as a dialog on top of its activity: Show adds it to the manager, Dismiss removes it.</summary>
  public partial class DialogFragment : Fragment
  {
    private bool mbDismissed;

    public Android.App.Dialog Dialog { get; private set; }

    public virtual Android.App.Dialog OnCreateDialog( Bundle poSavedInstanceState ) => new Android.App.Dialog( Activity );

    public void Show( FragmentManager poManager, string ptTag )
    {
      mbDismissed = false;
      poManager.BeginTransaction().Add( this, ptTag ).Commit();
    }

    public void Dismiss()
    {
      if ( mbDismissed )
        return;
      mbDismissed = true;
      Dialog?.Dismiss();
      FragmentManager?.BeginTransaction().Remove( this ).CommitAllowingStateLoss();
    }

    internal override void PerformCreateView()
    {
      Dialog = OnCreateDialog( null );
      View loView = OnCreateView( GetLayoutInflater( null ), null, null );
      SetView( loView );
      if ( loView != null )
      {
        Dialog?.SetContentView( loView );
        OnViewCreated( loView, null );
      }
      if ( Dialog != null )
        Dialog.DismissEvent += ( s, e ) => Dismiss();
    }

    internal override void PerformStart() => Dialog?.Show();

    internal override void PerformDestroyView()
    {
      if ( Dialog != null && !mbDismissed )
      {
        mbDismissed = true;
        Dialog.Dismiss();
      }
      Dialog = null;
      SetView( null );
    }
  }

  /// <summary>The activity that hosts support fragments: its lifecycle moves theirs, and back pops their back stack first.</summary>
  public partial class FragmentActivity : Android.App.Activity
  {
    private FragmentManager moSupportFragmentManager;

    public FragmentManager SupportFragmentManager => moSupportFragmentManager ?? ( moSupportFragmentManager = new FragmentManager( this, null ) );

    internal int FragmentHostState { get; private set; } = Fragment.VIEW_CREATED;

    protected override void OnStart()
    {
      base.OnStart();
      FragmentHostState = Fragment.STARTED;
      moSupportFragmentManager?.MoveAllToState( Fragment.STARTED );
    }

    protected override void OnResume()
    {
      base.OnResume();
      FragmentHostState = Fragment.RESUMED;
      moSupportFragmentManager?.MoveAllToState( Fragment.RESUMED );
    }

    protected override void OnPause()
    {
      FragmentHostState = Fragment.STARTED;
      moSupportFragmentManager?.MoveAllToState( Fragment.STARTED );
      base.OnPause();
    }

    protected override void OnStop()
    {
      FragmentHostState = Fragment.VIEW_CREATED;
      moSupportFragmentManager?.MoveAllToState( Fragment.VIEW_CREATED );
      base.OnStop();
    }

    protected override void OnDestroy()
    {
      FragmentHostState = Fragment.INITIALIZING;
      moSupportFragmentManager?.MoveAllToState( Fragment.INITIALIZING );
      base.OnDestroy();
    }

    public override void OnBackPressed()
    {
      if ( moSupportFragmentManager != null && moSupportFragmentManager.PopBackStackImmediate() )
        return;
      base.OnBackPressed();
    }
  }
}
