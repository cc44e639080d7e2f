// Stand-in for MvvmCross (Android part): the activity bases that load their view model from the Intent and bind their layout.
using System.Threading;
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Views
{
  public abstract class MvxActivity : Activity, IMvxView
  {
    protected MvxActivity()
    {
      BindingContext = new MvxAndroidBindingContext( this );
    }

    public IMvxBindingContext BindingContext { get; set; }

    public object DataContext
    {
      get { return ( BindingContext.DataContext ); }
      set { BindingContext.DataContext = value; }
    }

    public IMvxViewModel ViewModel
    {
      get { return ( DataContext as IMvxViewModel ); }
      set { DataContext = value; }
    }

    /// <summary>Loads the view model from the request in the Intent (unless one is set already).</summary>
    protected override void OnCreate( Bundle bundle )
    {
      MvxAndroidCurrentTopActivity.OnCreated( this );
      base.OnCreate( bundle );
      if ( ViewModel == null )
        ViewModel = MvxViewModelRequestSerializer.Load( Intent?.GetStringExtra( MvxViewModelRequestSerializer.ExtraName ), GetType() );
    }

    protected override void OnResume()
    {
      MvxAndroidCurrentTopActivity.OnResumed( this );
      base.OnResume();
    }

    protected override void OnDestroy()
    {
      MvxAndroidCurrentTopActivity.OnDestroyed( this );
      base.OnDestroy();
    }

    /// <summary>Inflates the layout with its bindings to the view model.</summary>
    public override void SetContentView( int layoutResID )
    {
      SetContentView( this.BindingInflate( layoutResID, null ) );
    }
  }

  public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
  {
    public new TViewModel ViewModel
    {
      get { return ( (TViewModel)base.ViewModel ); }
      set { base.ViewModel = value; }
    }
  }

  /// <summary>The MainLauncher's base: runs the app's Setup once (found in the activity's assembly), then, once the activity is up,
  /// starts the app with IMvxAppStart.Start().</summary>
  public abstract class MvxSplashScreenActivity : Activity
  {
    public const int NoContent = 0;
    readonly int miResourceId;
    bool mbStarted;

    protected MvxSplashScreenActivity( int resourceId = NoContent )
    {
      miResourceId = resourceId;
    }

    protected override void OnCreate( Bundle bundle )
    {
      MvxAndroidCurrentTopActivity.OnCreated( this );
      base.OnCreate( bundle );
      if ( miResourceId != NoContent )
        SetContentView( miResourceId );
      MvxAndroidSetupSingleton.EnsureInitialized( ApplicationContext ?? this, GetType().Assembly );
    }

    protected override void OnResume()
    {
      MvxAndroidCurrentTopActivity.OnResumed( this );
      base.OnResume();
      if ( mbStarted )
        return;
      mbStarted = true;
      var loUiContext = SynchronizationContext.Current;
      if ( loUiContext == null )
        TriggerFirstNavigate();
      else
        loUiContext.Post( _ => TriggerFirstNavigate(), null );
    }

    protected override void OnDestroy()
    {
      MvxAndroidCurrentTopActivity.OnDestroyed( this );
      base.OnDestroy();
    }

    protected virtual void TriggerFirstNavigate()
    {
      Mvx.Resolve<IMvxAppStart>().Start();
    }
  }
}
