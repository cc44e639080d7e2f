// Members of other helpers' types that the Bluetooth stand-in and the 001 Bluetooth/GarvoDor code need (garvodor; to be folded in by their owners).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
  public partial class Context
  {
    public const string BluetoothService = "bluetooth";
    static readonly List<(BroadcastReceiver, IntentFilter)> soReceivers = new List<(BroadcastReceiver, IntentFilter)>();

    // needed by cBleAdapter: the Bluetooth manager
    public virtual Java.Lang.Object GetSystemService( string name ) => name == BluetoothService ? new Android.Bluetooth.BluetoothManager() : null;

    // needed by cDiscoverGarvoDor / cGarvoDorBleV15 (bond state) and by the Bluetooth stand-in, which broadcasts the bond state
    public Intent RegisterReceiver( BroadcastReceiver receiver, IntentFilter filter )
    {
      lock( soReceivers ) soReceivers.Add( (receiver, filter) );
      return null;
    }

    public void UnregisterReceiver( BroadcastReceiver receiver )
    {
      lock( soReceivers ) soReceivers.RemoveAll( lo => lo.Item1 == receiver );
    }

    public virtual void SendBroadcast( Intent intent )
    {
      (BroadcastReceiver, IntentFilter)[] la;
      lock( soReceivers ) la = soReceivers.Where( lo => lo.Item2.Action == intent.Action ).ToArray();
      foreach( var lo in la )
        lo.Item1.OnReceive( this, intent );
    }
  }

  public partial class Intent
  {
    readonly Dictionary<string, object> moGarvodorExtras = new Dictionary<string, object>();
    public Intent( string action ) { Action = action; }
    public string Action { get; set; }
    public Intent PutExtra( string name, int value ) { moGarvodorExtras[name] = value; return this; }
    public int GetIntExtra( string name, int defaultValue ) => moGarvodorExtras.TryGetValue( name, out object lo ) && lo is int li ? li : defaultValue;
  }

  public partial class IntentFilter : Java.Lang.Object
  {
    public IntentFilter( string action ) { Action = action; }
    internal string Action { get; }
  }

  public abstract partial class BroadcastReceiver : Java.Lang.Object
  {
    public abstract void OnReceive( Context context, Intent intent );
  }
}

namespace Android.App
{
  public partial class Application
  {
    // needed by cBleAdapter and the Bluetooth stand-in: the app context
    public static Android.Content.Context Context { get; set; } = new Application();
  }
}

namespace Java.Util
{
  // needed by BluetoothGattCharacteristic.Uuid (Java's text form is lower case)
  public partial class UUID : Java.Lang.Object
  {
    readonly Guid moGuid;
    UUID( Guid poGuid ) { moGuid = poGuid; }
    public static UUID FromString( string name ) => new UUID( Guid.Parse( name ) );
    public override string ToString() => moGuid.ToString( "D" );
  }
}

namespace Java.Lang
{
  // needed by cBleAdapter.RemoveBound: bluetoothDevice.Class.GetMethod("removeBond", null).Invoke(bluetoothDevice, null)
  public partial class Object
  {
    public Class Class => new Class( GetType() );
  }

  public partial class Class : Object
  {
    readonly Type moType;
    public Class( Type poType ) { moType = poType; }
    public Reflect.Method GetMethod( string name, params Class[] parameterTypes ) =>
      new Reflect.Method( moType.GetMethods().First( lo => lo.Name.Equals( name, StringComparison.OrdinalIgnoreCase ) && lo.GetParameters().Length == (parameterTypes?.Length ?? 0) ) );
  }
}

namespace Java.Lang.Reflect
{
  public partial class Method : Java.Lang.Object
  {
    readonly System.Reflection.MethodInfo moMethod;
    public Method( System.Reflection.MethodInfo poMethod ) { moMethod = poMethod; }
    public Java.Lang.Object Invoke( Java.Lang.Object obj, params Java.Lang.Object[] args ) { moMethod.Invoke( obj, args ?? new object[0] ); return null; }
  }
}

namespace Android.App
{
  // needed by cBoundedServiceBinder: the bounded service
  public partial class Service : Android.Content.ContextWrapper
  {
    public virtual void OnCreate() { }
    public virtual Android.OS.IBinder OnBind( Android.Content.Intent intent ) => null;
    public virtual bool OnUnbind( Android.Content.Intent intent ) => false;
    public virtual void OnDestroy() { }
  }

  [AttributeUsage( AttributeTargets.Class )]
  public partial class ServiceAttribute : Attribute
  {
    public bool Exported { get; set; }
  }

  public partial class Activity
  {
    // needed by cBoundedService.UpdateUi
    public void RunOnUiThread( Action action ) => action();
  }
}

namespace Android.Content
{
  public partial interface IServiceConnection
  {
    void OnServiceConnected( ComponentName name, Android.OS.IBinder service );
    void OnServiceDisconnected( ComponentName name );
  }

  public partial class ComponentName : Java.Lang.Object
  {
    public string ClassName { get; set; }
  }
}

namespace Android.OS
{
  public partial interface IBinder
  {
  }

  public partial class Binder : Java.Lang.Object, IBinder
  {
  }

  public enum BuildVersionCodes
  {
    Lollipop = 21
  }

  // needed by cGarvodorImportService.WriteLogInfoAboutSystem
  public static partial class Build
  {
    public static string Device => "stand-in";
    public static string Model => "stand-in";
    public static string Product => "stand-in";

    public static partial class VERSION
    {
      public static BuildVersionCodes SdkInt => BuildVersionCodes.Lollipop;
      public static string Incremental => "0";
    }
  }
}

namespace Android.Runtime
{
  // needed by cGarvoDorBleV15 ([GeneratedEnum] on GattStatus parameters)
  [AttributeUsage( AttributeTargets.Parameter | AttributeTargets.ReturnValue )]
  public partial class GeneratedEnumAttribute : Attribute
  {
  }
}
