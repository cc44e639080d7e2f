// Stand-in for Android.Net of Mono.Android: URIs, and the network state of this machine as the connectivity service.
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
  public sealed partial class Uri : Java.Lang.Object, Android.OS.IParcelable
  {
    private readonly string mtValue;

    private Uri( string ptValue )
    {
      mtValue = ptValue;
    }

    public static Uri Parse( string ptValue ) => new Uri( ptValue );

    public static Uri FromFile( Java.IO.File poFile ) => new Uri( new System.Uri( poFile.AbsolutePath ).AbsoluteUri );

    public override string ToString() => mtValue;
  }

  public enum ConnectivityType
  {
    Mobile = 0,
    Wifi = 1,
    Ethernet = 9
  }

  public class ConnectivityManager : Java.Lang.Object
  {
    /// <summary>The network of this machine: none when no interface but loopback is up, Wi-Fi for a wireless one, else Ethernet.</summary>
    public NetworkInfo ActiveNetworkInfo
    {
      get
      {
        NetworkInterface[] laUp = NetworkInterface.GetAllNetworkInterfaces()
          .Where( n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback ).ToArray();
        if ( laUp.Length == 0 )
          return null;
        return new NetworkInfo( laUp.Any( n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ) ? ConnectivityType.Wifi : ConnectivityType.Ethernet );
      }
    }
  }

  public class NetworkInfo : Java.Lang.Object
  {
    internal NetworkInfo( ConnectivityType peType )
    {
      Type = peType;
    }

    public bool IsConnected => true;

    public ConnectivityType Type { get; private set; }
  }
}
