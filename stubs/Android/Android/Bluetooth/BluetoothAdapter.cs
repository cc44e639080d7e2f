// Stand-in for Android.Bluetooth: the LE adapter and manager, which find the stand-in GarvoDor pump (GarvoDorPump.cs).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Android.Bluetooth
{
  public class BluetoothManager : Java.Lang.Object
  {
    public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;

    // connected while a GATT client of this process holds a link to the device
    public ProfileState GetConnectionState( BluetoothDevice device, ProfileType profile )
    {
      lock( BluetoothGatt.soLinked )
        return BluetoothGatt.soLinked.Any( loGatt => loGatt.Device.Address == device.Address ) ? ProfileState.Connected : ProfileState.Disconnected;
    }
  }

  public enum ProfileType
  {
    Gatt = 7
  }

  public class BluetoothAdapter : Java.Lang.Object
  {
    public interface ILeScanCallback
    {
      void OnLeScan( BluetoothDevice device, int rssi, byte[] scanRecord );
    }

    public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

    public bool IsEnabled { get; private set; } = GarvoDorPump.Load().BluetoothOn;

    /// <summary>
    /// This stub turns Bluetooth on at once. On Android, enable() only starts switching on and
    /// returns true for that.
    /// </summary>
    public bool Enable()
    {
      IsEnabled = true;
      return true;
    }

    public ICollection<BluetoothDevice> BondedDevices => GarvoDorPump.Load().Bonded ? new[] { GetRemoteDevice( GarvoDorPump.Load().Address ) } : new BluetoothDevice[0];

    public BluetoothDevice GetRemoteDevice( string address ) => new BluetoothDevice( address.ToUpperInvariant() );

    // the pump advertises once a scan is running (real adapters report each advertisement on a binder thread)
    public bool StartLeScan( ILeScanCallback callback )
    {
      if( !IsEnabled )
        return false;
      string ltAddress = GarvoDorPump.Advertised;
      Task.Run( async () => { await Task.Delay( 200 ); callback.OnLeScan( GetRemoteDevice( ltAddress ), -60, new byte[0] ); } );
      return true;
    }

    /// <summary>
    /// Does nothing in this stub, unlike Android, which stops the scan. The advertisement already
    /// queued still arrives.
    /// </summary>
    public void StopLeScan( ILeScanCallback callback )
    {
    }
  }

  public enum Bond
  {
    Bonding = 11,
    Bonded = 12
  }

  public class BluetoothDevice : Java.Lang.Object
  {
    public const string ActionBondStateChanged = "android.bluetooth.device.action.BOND_STATE_CHANGED";
    public const string ExtraBondState = "android.bluetooth.device.extra.BOND_STATE";
    public const string ExtraPreviousBondState = "android.bluetooth.device.extra.PREVIOUS_BOND_STATE";

    internal BluetoothDevice( string address )
    {
      Address = address;
    }

    public string Address { get; }

    // connects when the address is the pump's and Bluetooth is on; otherwise the callback hears nothing, as with a device out of reach
    public BluetoothGatt ConnectGatt( Android.Content.Context context, bool autoConnect, BluetoothGattCallback callback )
    {
      var loGatt = new BluetoothGatt( this, callback );
      if( BluetoothAdapter.DefaultAdapter.IsEnabled && Address == GarvoDorPump.Advertised )
      {
        loGatt.moPump = GarvoDorPump.Load().Connect();
        loGatt.Post( () =>
        {
          loGatt.Link( true );
          callback.OnConnectionStateChange( loGatt, GattStatus.Success, ProfileState.Connected );
        } );
      }
      return loGatt;
    }

    // pairing: the pump accepts it and the system broadcasts the new bond state
    public bool CreateBond()
    {
      GarvoDorPump loPump = GarvoDorPump.Load();
      if( Address != loPump.Address || loPump.Bonded )
        return false;
      Task.Run( async () =>
      {
        await Task.Delay( 300 );
        loPump.Bonded = true;
        var loIntent = new Android.Content.Intent( ActionBondStateChanged );
        loIntent.PutExtra( ExtraBondState, (int)Bond.Bonded );
        loIntent.PutExtra( ExtraPreviousBondState, (int)Bond.Bonding );
        Android.App.Application.Context.SendBroadcast( loIntent );
      } );
      return true;
    }

    // the hidden removeBond(), reached by reflection (BluetoothDevice.Class.GetMethod("removeBond"))
    public bool RemoveBond()
    {
      GarvoDorPump loPump = GarvoDorPump.Load();
      bool lbWasBonded = Address == loPump.Address && loPump.Bonded;
      if( lbWasBonded )
        loPump.Bonded = false;
      return lbWasBonded;
    }
  }
}
