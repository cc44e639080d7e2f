// Stand-in for the GarvoDor insulin pump at the other end of the Bluetooth LE link: it answers the app's GATT reads and writes
// (firmware, date and time, settings, alarm/event/system entries) from a data file, GARVODOR_PUMP_FILE or garvodor-pump.txt beside this assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Android.Bluetooth
{
  internal class GarvoDorPump
  {
    public const string SERVICE_UUID = "669A0C20-0008-969E-E211-FCBEB0047BC5";
    const string MASTER = "669A0C20-0008-969E-E211-FCBEB0147BC5", SUPERVISOR = "669A0C20-0008-969E-E211-FCBEB1147BC5", PASSWORD = "669A0C20-0008-969E-E211-FCBEB2147BC5";
    const string SETTING_ID = "669A0C20-0008-969E-E211-FCBEB3147BC5", SETTING_VALUE = "669A0C20-0008-969E-E211-FCBEB4147BC5";
    const string DATE = "669A0C20-0008-969E-E211-FCBEC63B7BC5", TIME = "669A0C20-0008-969E-E211-FCBEC73B7BC5";
    // count, index, value of each entry memory
    static readonly Dictionary<string, string[]> Memories = new Dictionary<string, string[]>
    {
      ["alarm"] = new[] { "669A0C20-0008-969E-E211-FCBEC83B7BC5", "669A0C20-0008-969E-E211-FCBEC93B7BC5", "669A0C20-0008-969E-E211-FCBECA3B7BC5" },
      ["event"] = new[] { "669A0C20-0008-969E-E211-FCBECB3B7BC5", "669A0C20-0008-969E-E211-FCBECC3B7BC5", "669A0C20-0008-969E-E211-FCBECD3B7BC5" },
      ["system"] = new[] { "86A5A431-D442-2C8D-304B-19EE355571FC", "381DDCE9-E934-B4AE-E345-EB87283DB426", "AE3022AF-2EC8-BF88-E64C-DA68C9A3891A" }
    };

    static GarvoDorPump soPump;

    public string Address = "EC:2A:F0:00:30:39", Master = "", Supervisor = "";
    public bool BluetoothOn = true, Bonded;
    double mnClockHours;
    readonly Dictionary<int, int> moSettings = new Dictionary<int, int>();
    readonly Dictionary<string, List<byte[]>> moEntries = new Dictionary<string, List<byte[]>>();
    readonly Dictionary<string, int> moIndex = new Dictionary<string, int>();
    int miSettingId;
    bool mbAuthorized;

    public static string FilePath => Environment.GetEnvironmentVariable( "GARVODOR_PUMP_FILE" )
      ?? Path.Combine( Path.GetDirectoryName( typeof( GarvoDorPump ).Assembly.Location ), "garvodor-pump.txt" );

    public static GarvoDorPump Load() => soPump ??= new GarvoDorPump().Read();

    // the address the pump advertises and answers at: the data file's at this time (so another pump written there is found)
    public static string Advertised => new GarvoDorPump().Read().Address;

    public IEnumerable<string> Uuids => new[] { MASTER, SUPERVISOR, PASSWORD, SETTING_ID, SETTING_VALUE, DATE, TIME }.Concat( Memories.Values.SelectMany( la => la ) );

    DateTime Clock => DateTime.Now.AddHours( mnClockHours );

    // a new link: the file is read again (so edits show at the next readout) and the link is not yet authorised
    public GarvoDorPump Connect()
    {
      mbAuthorized = false;
      return Read();
    }

    GarvoDorPump Read()
    {
      var loEntries = Memories.Keys.ToDictionary( lt => lt, lt => new List<(DateTime, int[])>() );
      moSettings.Clear();
      mnClockHours = 0; // no clock line: the pump's clock is the phone's
      if( !File.Exists( FilePath ) )
        Console.Error.WriteLine( "GarvoDor pump stand-in: no data file " + FilePath );
      foreach( string ltLine in File.Exists( FilePath ) ? File.ReadAllLines( FilePath ) : new string[0] )
      {
        string[] la = ltLine.Split( '#' )[0].Split( new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
        if( la.Length < 2 )
          continue;
        switch( la[0] )
        {
          case "address": Address = la[1].ToUpperInvariant(); break;
          case "master": Master = la[1]; break;
          case "supervisor": Supervisor = la[1]; break;
          case "bluetooth": BluetoothOn = la[1] == "on"; break;
          case "bonded": Bonded |= la[1] == "yes"; break;
          case "clock": mnClockHours = la.Length > 2 ? double.Parse( la[2], CultureInfo.InvariantCulture ) : 0; break;
          case "setting":
            string[] laRange = la[1].Split( '-' );
            for( int li = int.Parse( laRange[0] ); li <= int.Parse( laRange[laRange.Length - 1] ); li++ )
              moSettings[li] = int.Parse( la[2] );
            break;
          default:
            if( loEntries.ContainsKey( la[0] ) )
              loEntries[la[0]].Add( (Clock.AddHours( -double.Parse( la[1], CultureInfo.InvariantCulture ) ), la.Skip( 2 ).Select( int.Parse ).Concat( new[] { 0, 0, 0 } ).ToArray()) );
            break;
        }
      }
      // the oldest entry has counter 1; the memory hands out the newest first
      foreach( var loMemory in loEntries )
      {
        var laSorted = loMemory.Value.OrderBy( lo => lo.Item1 ).ToList();
        moEntries[loMemory.Key] = laSorted.Select( ( lo, li ) => Entry( lo.Item1, li + 1, lo.Item2 ) ).Reverse().ToList();
        moIndex[loMemory.Key] = 0;
      }
      return this;
    }

    // 19 bytes: year-2000, month, day, hour, minute, second, counter (4), type, value 1-3 (2 each), CRC (2) over the bytes in the pump's word order
    static byte[] Entry( DateTime pdt, int piCounter, int[] paValues )
    {
      var la = new List<byte> { (byte)(pdt.Year - 2000), (byte)pdt.Month, (byte)pdt.Day, (byte)pdt.Hour, (byte)pdt.Minute, (byte)pdt.Second };
      la.AddRange( BitConverter.GetBytes( piCounter ) );
      la.Add( (byte)paValues[0] );
      for( int li = 1; li <= 3; li++ )
        la.AddRange( BitConverter.GetBytes( (ushort)paValues[li] ) );
      byte[] laCrc = { la[3], la[2], la[1], la[0], la[7], la[6], la[5], la[4], la[11], la[10], la[9], la[8], la[15], la[14], la[13], la[12], 0, 0, 0, la[16] };
      uint liCrc = 0xFFFFFFFF;
      foreach( byte lb in laCrc )
      {
        liCrc ^= (uint)lb << 24;
        for( int li = 0; li < 8; li++ )
          liCrc = (liCrc & 0x80000000) != 0 ? (liCrc << 1) ^ 0x04C11DB7 : liCrc << 1;
      }
      la.AddRange( BitConverter.GetBytes( (ushort)liCrc ) );
      return la.ToArray();
    }

    // a 4-byte value followed by its bit-inverted copy
    static byte[] SafeVar( int piValue ) => BitConverter.GetBytes( piValue ).Concat( BitConverter.GetBytes( ~piValue ) ).ToArray();

    public GattStatus Read( string ptUuid, out byte[] pbyValue )
    {
      ptUuid = ptUuid.ToUpperInvariant();
      DateTime ldt = Clock;
      pbyValue = null;
      string ltMemory = Memories.Keys.FirstOrDefault( lt => Memories[lt].Contains( ptUuid ) );
      if( ptUuid == MASTER || ptUuid == SUPERVISOR )
        pbyValue = Encoding.ASCII.GetBytes( (ptUuid == MASTER ? Master : Supervisor) + "\0" );
      else if( ptUuid == DATE )
        pbyValue = new[] { (byte)ldt.Year, (byte)(ldt.Year >> 8), (byte)ldt.Month, (byte)ldt.Day };
      else if( ptUuid == TIME )
        pbyValue = new[] { (byte)ldt.Hour, (byte)ldt.Minute, (byte)ldt.Second };
      else if( !mbAuthorized )
        return GattStatus.InsufficientAuthentication;
      else if( ptUuid == SETTING_VALUE )
        pbyValue = BitConverter.GetBytes( moSettings.TryGetValue( miSettingId, out int li ) ? li : 0 );
      else if( ltMemory != null && ptUuid == Memories[ltMemory][0] )
        pbyValue = SafeVar( moEntries[ltMemory].Count );
      else if( ltMemory != null && ptUuid == Memories[ltMemory][2] && moIndex[ltMemory] < moEntries[ltMemory].Count )
        pbyValue = moEntries[ltMemory][moIndex[ltMemory]++];
      else
        return GattStatus.ReadNotPermitted;
      return GattStatus.Success;
    }

    public GattStatus Write( string ptUuid, byte[] pbyValue )
    {
      ptUuid = ptUuid.ToUpperInvariant();
      string ltMemory = Memories.Keys.FirstOrDefault( lt => Memories[lt][1] == ptUuid );
      if( ptUuid == PASSWORD )
        return (mbAuthorized = Encoding.ASCII.GetString( pbyValue ?? new byte[0] ).Equals( Address, StringComparison.OrdinalIgnoreCase )) ? GattStatus.Success : GattStatus.InsufficientAuthentication;
      if( !mbAuthorized )
        return GattStatus.InsufficientAuthentication;
      if( ltMemory != null && pbyValue?.Length == 2 )
        moIndex[ltMemory] = BitConverter.ToUInt16( pbyValue, 0 );
      else if( ptUuid == SETTING_ID && pbyValue?.Length == 8 && BitConverter.ToInt32( pbyValue, 0 ) == ~BitConverter.ToInt32( pbyValue, 4 ) )
        miSettingId = BitConverter.ToInt32( pbyValue, 0 );
      else
        return GattStatus.WriteNotPermitted;
      return GattStatus.Success;
    }
  }
}
