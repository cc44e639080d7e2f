// Stand-in for the Android host: the device's runtime - one UI thread, the activity stack, dialogs, services and broadcasts.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
  /// <summary>The host runtime. Everything it does to activities runs on its UI thread, in the order it was asked.</summary>
  public static class AndroidHost
  {
    static readonly BlockingCollection<(SendOrPostCallback, object)> moQueue = new BlockingCollection<(SendOrPostCallback, object)>();
    static readonly Dictionary<Type, (Service, Intent, List<IServiceConnection>)> moServices = new Dictionary<Type, (Service, Intent, List<IServiceConnection>)>();
    static volatile bool mbRunning;
    static long mlLastWork = System.Environment.TickCount64;

    /// <summary>Starts the UI thread; it touches nothing of this class before the class is set up.</summary>
    static AndroidHost()
    {
      var loContext = new UiContext();
      SynchronizationContext loCaller = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext( loContext );
      Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
      SynchronizationContext.SetSynchronizationContext( loCaller );
      SynchronizationContext = loContext;
      UiThread = new Thread( () =>
      {
        SynchronizationContext.SetSynchronizationContext( loContext );
        foreach ( var (loCallback, loState) in moQueue.GetConsumingEnumerable() )
        {
          mbRunning = true;
          try
          {
            loCallback( loState );
          }
          catch ( Exception ex )
          {
            Messages.Enqueue( "crash: " + ex );
          }
          mbRunning = false;
          mlLastWork = System.Environment.TickCount64;
        }
      } ) { IsBackground = true, Name = "main" };
      UiThread.Start();
    }

    public static Thread UiThread { get; }
    public static SynchronizationContext SynchronizationContext { get; }
    public static TaskScheduler Scheduler { get; }
    public static bool IsOnUiThread => Thread.CurrentThread == UiThread;

    /// <summary>The app's assembly: its Resource class, layouts and values; set by Start or the first activity started.</summary>
    public static Assembly AppAssembly { get; set; }

    /// <summary>The device's storage (ANDROID_HOST_DATA, else a folder in the temp folder).</summary>
    public static string DataFolder => System.Environment.GetEnvironmentVariable( "ANDROID_HOST_DATA" ) ?? System.IO.Path.Combine( System.IO.Path.GetTempPath(), "android-host" );

    /// <summary>The activity stack, bottom first; only read it on the UI thread.</summary>
    public static List<Activity> Activities { get; } = new List<Activity>();
    public static Activity TopActivity => Activities.LastOrDefault();

    /// <summary>The dialogs shown, in the order shown.</summary>
    public static List<Dialog> Dialogs { get; } = new List<Dialog>();

    /// <summary>The top-most screen: the last dialog of the top activity, else the top activity.</summary>
    public static object TopScreen => (object)Dialogs.LastOrDefault( d => d.OwnerActivity == TopActivity ) ?? TopActivity;

    /// <summary>What the device shows besides the screen (toasts, intents no app here handles, crashes), for the launcher to print.</summary>
    public static ConcurrentQueue<string> Messages { get; } = new ConcurrentQueue<string>();

    /// <summary>Broadcast receivers registered by the app.</summary>
    public static List<(BroadcastReceiver, IntentFilter)> Receivers { get; } = new List<(BroadcastReceiver, IntentFilter)>();

    /// <summary>True once the app's last activity has gone.</summary>
    public static bool Exited { get; private set; }

    public static void Post( Action action ) => moQueue.Add( (s => action(), null) );

    public static void RunOnUiThread( Action action )
    {
      if ( IsOnUiThread )
        action();
      else
        Post( action );
    }

    /// <summary>Runs an action on the UI thread and waits for it; its exception is thrown here.</summary>
    public static void Send( Action action ) => SynchronizationContext.Send( s => action(), null );

    /// <summary>Waits until the UI thread and the thread pool have had nothing to do for quietMs (at most timeoutMs); false on time-out.
    /// Without countPool, the pool's completed items are not watched (a test runner keeps completing its own), only its queue.</summary>
    public static bool WaitIdle( int quietMs = 1000, int timeoutMs = 60000, bool countPool = true )
    {
      long llEnd = System.Environment.TickCount64 + timeoutMs, llCompleted = -1, llSince = System.Environment.TickCount64;
      while ( System.Environment.TickCount64 < llEnd )
      {
        long llNow = ThreadPool.CompletedWorkItemCount;
        if ( moQueue.Count > 0 || mbRunning || ThreadPool.PendingWorkItemCount > 0 || countPool && llNow != llCompleted )
          llSince = System.Environment.TickCount64;
        llCompleted = llNow;
        if ( System.Environment.TickCount64 - Math.Max( llSince, mlLastWork ) >= quietMs )
          return true;
        Thread.Sleep( 20 );
      }
      return false;
    }

    /// <summary>Starts the app at an activity, as the device's launcher does.</summary>
    public static void Start( Type activityType )
    {
      // the app's Environment.SpecialFolder.Personal is its data folder, as on the device (.NET reads it from XDG_DOCUMENTS_DIR here)
      System.Environment.SetEnvironmentVariable( "XDG_DOCUMENTS_DIR", System.IO.Directory.CreateDirectory( DataFolder ).FullName );
      // and its LocalApplicationData (the account store) too (XDG_DATA_HOME here)
      System.Environment.SetEnvironmentVariable( "XDG_DATA_HOME", DataFolder );
      AppAssembly ??= activityType.Assembly;
      StartActivity( new Intent( Application.Context, activityType ).AddFlags( ActivityFlags.NewTask ) );
    }

    /// <summary>An object of a stand-in type made by its name, so that one part of the host needs no other.</summary>
    public static Java.Lang.Object Create( string typeName )
    {
      Type loType = typeof( AndroidHost ).Assembly.GetType( typeName );
      return loType == null ? null : (Java.Lang.Object)Activator.CreateInstance( loType, true );
    }

    public static void StartActivity( Intent intent )
    {
      if ( intent.Component == null )
        Messages.Enqueue( $"intent: {intent} (no app here handles it)" );
      else
        Post( () => Launch( intent ) );
    }

    /// <summary>Android's launch rules: SingleTop and SingleTask (and the ClearTop flag) reuse an instance; ClearTask
    /// empties the stack and creates the activity anew; the covered activity is paused before and stopped after the new one shows, and goes if NoHistory.</summary>
    static void Launch( Intent intent )
    {
      Type loType = intent.Component.ComponentType;
      AppAssembly ??= loType.Assembly;
      ActivityAttribute loAttribute = loType.GetCustomAttribute<ActivityAttribute>( true ) ?? new ActivityAttribute();
      Activity loTop = TopActivity, loExisting = Activities.LastOrDefault( a => a.GetType() == loType );
      if ( loExisting != null && !intent.Flags.HasFlag( ActivityFlags.ClearTask ) && ( ( loExisting == loTop && ( loAttribute.LaunchMode == LaunchMode.SingleTop || intent.Flags.HasFlag( ActivityFlags.SingleTop ) ) )
                                   || loAttribute.LaunchMode == LaunchMode.SingleTask || intent.Flags.HasFlag( ActivityFlags.ClearTop ) ) )
      {
        if ( loExisting == loTop )
        {
          loTop.PerformPause();
          loTop.PerformNewIntent( intent );
          loTop.PerformResume();
          return;
        }
        loTop.PerformPause();
        foreach ( Activity loAbove in Activities.Skip( Activities.IndexOf( loExisting ) + 1 ).Reverse().ToList() )
          Remove( loAbove );
        loExisting.PerformStart( true, intent );
        loExisting.PerformResume();
        return;
      }
      List<Activity> loCleared = intent.Flags.HasFlag( ActivityFlags.ClearTask ) ? Activities.ToList() : new List<Activity>();
      var loActivity = (Activity)Activator.CreateInstance( loType );
      loActivity.BaseContext = Application.Context;
      loActivity.Intent = intent;
      loTop?.PerformPause();
      Activities.Add( loActivity );
      loActivity.PerformCreate( null );
      if ( loActivity.IsFinishing )
        return;
      loActivity.PerformStart( false, null );
      loActivity.PerformResume();
      if ( loTop != null && !loCleared.Contains( loTop ) )
      {
        loTop.PerformStop();
        if ( loTop.GetType().GetCustomAttribute<ActivityAttribute>( true )?.NoHistory == true )
          Remove( loTop );
      }
      foreach ( Activity loOld in loCleared )
        Remove( loOld );
    }

    public static void Finish( Activity activity )
    {
      activity.IsFinishing = true;
      Post( () =>
      {
        bool lbTop = activity == TopActivity;
        Remove( activity );
        if ( lbTop && TopActivity != null )
        {
          if ( TopActivity.miState < 2 )
            TopActivity.PerformStart( true, null );
          TopActivity.PerformResume();
        }
      } );
    }

    static void Remove( Activity activity )
    {
      if ( !Activities.Contains( activity ) )
        return;
      activity.IsFinishing = true;
      activity.PerformPause();
      Activities.Remove( activity );
      foreach ( Dialog loDialog in Dialogs.Where( d => d.OwnerActivity == activity ).ToList() )
        loDialog.Dismiss();
      activity.PerformDestroy();
      Exited = Activities.Count == 0;
    }

    /// <summary>The device's back key: cancels the top dialog if it may be cancelled, else goes to the top activity.</summary>
    public static void Back() => Post( () =>
    {
      if ( TopScreen is Dialog loDialog )
      {
        if ( loDialog.Cancelable )
          loDialog.Cancel();
      }
      else
        TopActivity?.OnBackPressed();
    } );

    internal static void Show( Dialog dialog )
    {
      dialog.OwnerActivity ??= dialog.Context as Activity ?? TopActivity;
      Dialogs.Remove( dialog );
      Dialogs.Add( dialog );
    }

    public static void SendBroadcast( Context context, Intent intent )
    {
      foreach ( var (loReceiver, loFilter) in Receivers.ToList().Where( r => r.Item2.Actions.Contains( intent.Action ) ) )
        Post( () => loReceiver.OnReceive( context, intent ) );
    }

    /// <summary>One service object per type, made on the first bind and gone after the last unbind.</summary>
    internal static bool BindService( Context context, Intent intent, IServiceConnection connection )
    {
      Type loType = intent.Component.ComponentType;
      if ( !moServices.TryGetValue( loType, out var loBound ) )
      {
        var loService = (Service)Activator.CreateInstance( loType );
        loService.BaseContext = Application.Context;
        loService.OnCreate();
        moServices[loType] = loBound = (loService, intent, new List<IServiceConnection>());
      }
      loBound.Item3.Add( connection );
      IBinder loBinder = loBound.Item1.OnBind( intent );
      Post( () => connection.OnServiceConnected( intent.Component, loBinder ) );
      return true;
    }

    internal static void UnbindService( IServiceConnection connection )
    {
      foreach ( var loPair in moServices.Where( s => s.Value.Item3.Remove( connection ) && s.Value.Item3.Count == 0 ).ToList() )
      {
        loPair.Value.Item1.OnUnbind( loPair.Value.Item2 );
        loPair.Value.Item1.OnDestroy();
        moServices.Remove( loPair.Key );
      }
    }

    class UiContext : SynchronizationContext
    {
      public override void Post( SendOrPostCallback d, object state ) => moQueue.Add( (d, state) );

      public override void Send( SendOrPostCallback d, object state )
      {
        if ( IsOnUiThread )
        {
          d( state );
          return;
        }
        Exception loError = null;
        using var loDone = new ManualResetEventSlim();
        Post( s =>
        {
          try
          {
            d( s );
          }
          catch ( Exception ex )
          {
            loError = ex;
          }
          loDone.Set();
        }, state );
        loDone.Wait();
        if ( loError != null )
          throw new TargetInvocationException( loError );
      }

      public override SynchronizationContext CreateCopy() => this;
    }
  }
}
