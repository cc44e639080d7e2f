// Stand-in for the Android host: the context chain every activity, service and application derives from, and intents.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;

namespace Android.Content
{
  public partial class Context : Java.Lang.Object
  {
    public const string InputMethodService = "input_method";
    public const string LayoutInflaterService = "layout_inflater";
    public const string ConnectivityService = "connectivity";
    public const string BluetoothService = "bluetooth";

    public virtual Context ApplicationContext => Application.Context;
    public virtual Res.Resources Resources => Res.Resources.System;
    public virtual PM.PackageManager PackageManager => new PM.PackageManager();
    public virtual string PackageName => (string)PM.PackageManager.Manifest.Attribute( "package" );
    public virtual Java.IO.File FilesDir => new Java.IO.File( AndroidHost.DataFolder );

    public string GetString( int resId ) => Resources.GetString( resId );

    /// <summary>Services of another part of the stand-in are made by their type name, so that no part needs the other.</summary>
    public virtual Java.Lang.Object GetSystemService( string name )
    {
      switch ( name )
      {
        case LayoutInflaterService: return Android.Views.LayoutInflater.From( this );
        case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
        case ConnectivityService: return AndroidHost.Create( "Android.Net.ConnectivityManager" );
        case BluetoothService: return AndroidHost.Create( "Android.Bluetooth.BluetoothManager" );
      }
      return null;
    }

    public virtual void StartActivity( Intent intent ) => AndroidHost.StartActivity( intent );

    public virtual void SendBroadcast( Intent intent ) => AndroidHost.SendBroadcast( this, intent );

    public virtual Intent RegisterReceiver( BroadcastReceiver receiver, IntentFilter filter )
    {
      AndroidHost.Receivers.Add( (receiver, filter) );
      // Always null in this stub, unlike Android, which gives the current sticky broadcast that
      // matches the filter.
      return null;
    }

    public virtual void UnregisterReceiver( BroadcastReceiver receiver ) => AndroidHost.Receivers.RemoveAll( r => r.Item1 == receiver );

    /// <summary>
    /// The flags are ignored here, unlike Android, where for example AutoCreate decides whether
    /// binding creates the service.
    /// </summary>
    public virtual bool BindService( Intent service, IServiceConnection conn, Bind flags ) => AndroidHost.BindService( this, service, conn );

    public virtual void UnbindService( IServiceConnection conn ) => AndroidHost.UnbindService( conn );
  }

  public partial class ContextWrapper : Context
  {
    public ContextWrapper()
    {
    }

    public ContextWrapper( Context baseContext )
    {
      BaseContext = baseContext;
    }

    public Context BaseContext { get; internal set; }
  }

  public partial class Intent : Java.Lang.Object, IParcelable
  {
    public const string ActionView = "android.intent.action.VIEW";
    public const string ActionSend = "android.intent.action.SEND";
    public const string ActionChooser = "android.intent.action.CHOOSER";
    public const string ExtraStream = "android.intent.extra.STREAM";
    public const string ExtraIntent = "android.intent.extra.INTENT";
    public const string ExtraTitle = "android.intent.extra.TITLE";

    public Intent()
    {
    }

    public Intent( string action )
    {
      Action = action;
    }

    public Intent( string action, Android.Net.Uri uri ) : this( action )
    {
      Data = uri;
    }

    public Intent( Context packageContext, Type type )
    {
      // The component holds only the type, and packageContext is ignored, unlike Android, where
      // the context's package goes into the ComponentName.
      Component = new ComponentName( type );
    }

    public string Action { get; set; }
    public Android.Net.Uri Data { get; set; }
    public string Type { get; private set; }
    public ActivityFlags Flags { get; set; }
    public ComponentName Component { get; set; }

    /// <summary>The extras; null until one is put, as on Android.</summary>
    public Bundle Extras { get; private set; }

    public Intent SetType( string type )
    {
      Type = type;
      return this;
    }

    public Intent AddFlags( ActivityFlags flags )
    {
      Flags |= flags;
      return this;
    }

    Intent Put( string name, object value )
    {
      ( Extras ??= new Bundle() ).Put( name, value );
      return this;
    }

    public Intent PutExtra( string name, string value ) => Put( name, value );
    public Intent PutExtra( string name, int value ) => Put( name, value );
    public Intent PutExtra( string name, long value ) => Put( name, value );
    public Intent PutExtra( string name, bool value ) => Put( name, value );
    public Intent PutExtra( string name, IParcelable value ) => Put( name, value );

    public string GetStringExtra( string name ) => Extras?.GetString( name );
    public int GetIntExtra( string name, int defaultValue ) => Extras?.Get( name ) is int i ? i : defaultValue;

    public static Intent CreateChooser( Intent target, string title ) =>
      new Intent( ActionChooser ).PutExtra( ExtraIntent, target ).PutExtra( ExtraTitle, title );

    public override string ToString() => $"Intent {Action ?? Component?.ClassName} {Data} {Type}".TrimEnd();
  }

  public partial class IntentFilter : Java.Lang.Object
  {
    public IntentFilter( string action )
    {
      Actions.Add( action );
    }

    public List<string> Actions { get; } = new List<string>();
  }

  public abstract partial class BroadcastReceiver : Java.Lang.Object
  {
    protected BroadcastReceiver()
    {
    }

    public abstract void OnReceive( Context context, Intent intent );
  }

  public interface IServiceConnection
  {
    void OnServiceConnected( ComponentName name, IBinder service );
    void OnServiceDisconnected( ComponentName name );
  }

  public partial class ComponentName : Java.Lang.Object
  {
    public ComponentName( Type type )
    {
      ComponentType = type;
    }

    public Type ComponentType { get; }
    public string ClassName => ComponentType.FullName;
  }

  [Flags]
  public enum ActivityFlags
  {
    GrantReadUriPermission = 0x1,
    NoHistory = 0x40000000,
    SingleTop = 0x20000000,
    NewTask = 0x10000000,
    ClearTop = 0x4000000,
    ClearTask = 0x8000,
  }

  [Flags]
  public enum Bind
  {
    AutoCreate = 1,
  }

  public class ActivityNotFoundException : Exception
  {
    public ActivityNotFoundException( string message ) : base( message )
    {
    }
  }

  public interface IDialogInterface : IDisposable
  {
    void Cancel();
    void Dismiss();
  }

  public interface IDialogInterfaceOnClickListener
  {
    void OnClick( IDialogInterface dialog, int which );
  }

  public class DialogClickEventArgs : EventArgs
  {
    public DialogClickEventArgs( int which )
    {
      Which = which;
    }

    public int Which { get; }
  }
}
