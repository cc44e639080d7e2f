// Stand-in for Android.Graphics of Mono.Android: colours and bitmaps as plain values; nothing is drawn.
using System;
using System.Globalization;

namespace Android.Graphics
{
  public struct Color
  {
    public Color( int piArgb )
    {
      A = (byte)( piArgb >> 24 );
      R = (byte)( piArgb >> 16 );
      G = (byte)( piArgb >> 8 );
      B = (byte)piArgb;
    }

    public Color( byte pbR, byte pbG, byte pbB, byte pbA )
    {
      R = pbR;
      G = pbG;
      B = pbB;
      A = pbA;
    }

    public byte A { get; set; }
    public byte R { get; set; }
    public byte G { get; set; }
    public byte B { get; set; }

    public static Color White => new Color( unchecked((int)0xFFFFFFFF) );
    public static Color Black => new Color( unchecked((int)0xFF000000) );
    public static Color LightGray => new Color( unchecked((int)0xFFD3D3D3) );
    public static Color Transparent => new Color( 0 );

    public int ToArgb() => ( A << 24 ) | ( R << 16 ) | ( G << 8 ) | B;

    public static implicit operator int( Color poColor ) => poColor.ToArgb();

    /// <summary>#RRGGBB, #AARRGGBB or a colour name, as android.graphics.Color.parseColor.</summary>
    public static Color ParseColor( string ptColor )
    {
      if ( ptColor.StartsWith( "#" ) && ( ptColor.Length == 7 || ptColor.Length == 9 ) )
      {
        uint luValue = uint.Parse( ptColor.Substring( 1 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture );
        return new Color( unchecked((int)( ptColor.Length == 7 ? luValue | 0xFF000000 : luValue )) );
      }
      // Only these four names are known, so a name such as "red" throws here, unlike Android,
      // which also accepts red, blue, gray and other names.
      switch ( ptColor.ToLowerInvariant() )
      {
        case "white": return White;
        case "black": return Black;
        case "lightgray": return LightGray;
        case "transparent": return Transparent;
      }
      throw new ArgumentException( "Unknown color: " + ptColor );
    }

    public override string ToString() => "#" + ToArgb().ToString( "X8" );
  }

  public class PathEffect : Java.Lang.Object
  {
  }

  public class DashPathEffect : PathEffect
  {
    /// <summary>
    /// The intervals and phase are not stored, unlike Android, where they set the dash pattern.
    /// </summary>
    public DashPathEffect( float[] paIntervals, float pfPhase )
    {
    }
  }

  /// <summary>A bitmap holds only its size (read from the PNG, GIF or JPEG header) and its encoded bytes.</summary>
  public sealed partial class Bitmap : Java.Lang.Object
  {
    internal Bitmap( int piWidth, int piHeight, byte[] paBytes )
    {
      Width = piWidth;
      Height = piHeight;
      Bytes = paBytes;
    }

    public int Width { get; private set; }
    public int Height { get; private set; }
    internal byte[] Bytes { get; private set; }
  }

  public static class BitmapFactory
  {
    /// <summary>The bitmap of an encoded image, or null where the bytes are no image (as Android gives).</summary>
    public static Bitmap DecodeByteArray( byte[] paData, int piOffset, int piLength )
    {
      if ( paData == null || piLength < 24 )
        return null;
      byte[] laBytes = new byte[piLength];
      Array.Copy( paData, piOffset, laBytes, 0, piLength );
      // Only PNG, GIF and JPEG headers are recognised, so formats Android decodes, such as WebP or
      // BMP, give null here.
      if ( laBytes[0] == 0x89 && laBytes[1] == 'P' && laBytes[2] == 'N' && laBytes[3] == 'G' )
        return new Bitmap( BigEndian( laBytes, 16 ), BigEndian( laBytes, 20 ), laBytes );
      if ( laBytes[0] == 'G' && laBytes[1] == 'I' && laBytes[2] == 'F' )
        return new Bitmap( laBytes[6] | ( laBytes[7] << 8 ), laBytes[8] | ( laBytes[9] << 8 ), laBytes );
      if ( laBytes[0] == 0xFF && laBytes[1] == 0xD8 )
      {
        // walk the JPEG segments to the frame header (SOF0..SOF15 except DHT, JPG, DAC)
        int liPos = 2;
        while ( liPos + 9 < laBytes.Length && laBytes[liPos] == 0xFF )
        {
          byte lbMarker = laBytes[liPos + 1];
          if ( lbMarker >= 0xC0 && lbMarker <= 0xCF && lbMarker != 0xC4 && lbMarker != 0xC8 && lbMarker != 0xCC )
            return new Bitmap( ( laBytes[liPos + 7] << 8 ) | laBytes[liPos + 8], ( laBytes[liPos + 5] << 8 ) | laBytes[liPos + 6], laBytes );
          liPos += 2 + ( ( laBytes[liPos + 2] << 8 ) | laBytes[liPos + 3] );
        }
      }
      return null;
    }

    private static int BigEndian( byte[] paBytes, int piPos ) => ( paBytes[piPos] << 24 ) | ( paBytes[piPos + 1] << 16 ) | ( paBytes[piPos + 2] << 8 ) | paBytes[piPos + 3];
  }
}
