// Stand-in for Android.Bluetooth: the GATT client; each request goes to the stand-in GarvoDor pump and its answer comes back
// on the app's BluetoothGattCallback from another thread, as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Android.Bluetooth
{
  public enum GattStatus
  {
    Success = 0,
    ReadNotPermitted = 2,
    WriteNotPermitted = 3,
    InsufficientAuthentication = 5,
    RequestNotSupported = 6,
    InvalidAttributeLength = 13,
    Failure = 257
  }

  public enum ProfileState
  {
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3
  }

  public abstract class BluetoothGattCallback : Java.Lang.Object
  {
    public virtual void OnConnectionStateChange( BluetoothGatt gatt, GattStatus status, ProfileState newState )
    {
    }

    public virtual void OnServicesDiscovered( BluetoothGatt gatt, GattStatus status )
    {
    }

    public virtual void OnCharacteristicRead( BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status )
    {
    }

    public virtual void OnCharacteristicWrite( BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status )
    {
    }
  }

  public class BluetoothGattService : Java.Lang.Object
  {
    internal BluetoothGattService( Java.Util.UUID uuid, IEnumerable<BluetoothGattCharacteristic> characteristics )
    {
      Uuid = uuid;
      Characteristics = characteristics.ToList();
    }

    public Java.Util.UUID Uuid { get; }

    public IList<BluetoothGattCharacteristic> Characteristics { get; }
  }

  public class BluetoothGattCharacteristic : Java.Lang.Object
  {
    private byte[] mbyValue;

    internal BluetoothGattCharacteristic( Java.Util.UUID uuid )
    {
      Uuid = uuid;
    }

    public Java.Util.UUID Uuid { get; }

    public byte[] GetValue() => mbyValue;

    public bool SetValue( byte[] value )
    {
      mbyValue = value;
      return true;
    }
  }

  public class BluetoothGatt : Java.Lang.Object
  {
    private readonly BluetoothGattCallback moCallback;
    private readonly object moLock = new object();
    private Task moQueue = Task.CompletedTask;
    private bool mbClosed;
    internal GarvoDorPump moPump; // the device at the other end, once connected
    internal static readonly List<BluetoothGatt> soLinked = new List<BluetoothGatt>(); // the clients with a link up, for BluetoothManager.GetConnectionState

    internal BluetoothGatt( BluetoothDevice device, BluetoothGattCallback callback )
    {
      Device = device;
      moCallback = callback;
    }

    public BluetoothDevice Device { get; }

    public IList<BluetoothGattService> Services { get; private set; } = new List<BluetoothGattService>();

    // answers reach the callback one after the other, a little later, from a pool thread
    internal void Post( Action action )
    {
      lock( moLock )
        moQueue = moQueue.ContinueWith( async t =>
        {
          await Task.Delay( 20 );
          if( mbClosed )
            return;
          try { action(); } catch( Exception loEx ) { Console.Error.WriteLine( "BluetoothGattCallback: " + loEx.Message ); }
        } ).Unwrap();
    }

    public bool DiscoverServices()
    {
      if( moPump == null )
        return false;
      Post( () =>
      {
        Services = new List<BluetoothGattService> { new BluetoothGattService( Java.Util.UUID.FromString( GarvoDorPump.SERVICE_UUID ), moPump.Uuids.Select( lt => new BluetoothGattCharacteristic( Java.Util.UUID.FromString( lt ) ) ) ) };
        moCallback.OnServicesDiscovered( this, GattStatus.Success );
      } );
      return true;
    }

    public bool ReadCharacteristic( BluetoothGattCharacteristic characteristic )
    {
      if( moPump == null || characteristic == null )
        return false;
      // Reads and writes queue up here, and each call returns true; Android's BluetoothGatt lets
      // only one such request be pending and returns false while an earlier one is still
      // unanswered.
      Post( () =>
      {
        GattStatus leStatus = moPump.Read( characteristic.Uuid.ToString(), out byte[] lbyValue );
        // The value is stored even when the read fails, and it is then null; Android's
        // BluetoothGatt updates the characteristic's value only after a successful read.
        characteristic.SetValue( lbyValue );
        moCallback.OnCharacteristicRead( this, characteristic, leStatus );
      } );
      return true;
    }

    public bool WriteCharacteristic( BluetoothGattCharacteristic characteristic )
    {
      if( moPump == null || characteristic == null )
        return false;
      byte[] lbyValue = characteristic.GetValue();
      Post( () => moCallback.OnCharacteristicWrite( this, characteristic, moPump.Write( characteristic.Uuid.ToString(), lbyValue ) ) );
      return true;
    }

    public void Disconnect()
    {
      if( moPump != null )
        Post( () =>
        {
          Link( false );
          moCallback.OnConnectionStateChange( this, GattStatus.Success, ProfileState.Disconnected );
        } );
      moPump = null;
    }

    public void Close()
    {
      mbClosed = true;
      Link( false );
    }

    internal void Link( bool pbUp )
    {
      lock( soLinked )
      {
        soLinked.Remove( this );
        if( pbUp )
          soLinked.Add( this );
      }
    }
  }
}
