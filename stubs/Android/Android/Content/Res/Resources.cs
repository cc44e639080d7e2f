// Stand-in for the Android host: the app's resources, read from the Resource class and the embedded Resources/values/*.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
  public partial class Resources : Java.Lang.Object
  {
    /// <summary>
    /// Gives the app's own resources here, unlike Android's Resources.System, which reaches only
    /// the system's resources and none of the app's.
    /// </summary>
    public static Resources System { get; } = new Resources();

    Type moResource;
    readonly Dictionary<(string, int), string> moNames = new Dictionary<(string, int), string>();
    readonly Dictionary<(string, string), int> moIds = new Dictionary<(string, string), int>();
    readonly Dictionary<(string, string), XElement> moValues = new Dictionary<(string, string), XElement>();
    int miNextId = 0x7f900000;

    /// <summary>The app's Resource class (the one with the most ids in the app assembly), its name tables and values.</summary>
    void Load()
    {
      lock ( moIds )
        if ( moResource == null && App.AndroidHost.AppAssembly != null )
          Load( App.AndroidHost.AppAssembly );
    }

    void Load( Assembly loAssembly )
    {
      moResource = loAssembly.GetTypes().Where( t => t.Name == "Resource" && t.GetNestedType( "Id" ) != null )
        .OrderByDescending( t => t.GetNestedType( "Id" ).GetFields().Length ).FirstOrDefault() ?? typeof( Resources );
      foreach ( Type loKind in moResource.GetNestedTypes() )
        foreach ( FieldInfo loField in loKind.GetFields( BindingFlags.Public | BindingFlags.Static ).Where( f => f.FieldType == typeof( int ) ) )
        {
          int liValue = (int)loField.GetValue( null );
          moNames.TryAdd( (loKind.Name.ToLowerInvariant(), liValue), loField.Name );
          moIds[(loKind.Name.ToLowerInvariant(), loField.Name)] = liValue;
        }
      foreach ( string lsName in loAssembly.GetManifestResourceNames().Where( n => n.StartsWith( "Resources/values" ) && n.EndsWith( ".xml" ) ) )
        using ( var loStream = loAssembly.GetManifestResourceStream( lsName ) )
          foreach ( XElement loElement in XDocument.Load( loStream ).Root.Elements() )
          {
            string lsKind = loElement.Name.LocalName == "item" ? (string)loElement.Attribute( "type" ) : loElement.Name.LocalName;
            moValues[(lsKind, (string)loElement.Attribute( "name" ))] = loElement;
          }
    }

    /// <summary>The name of a resource id of a kind ("id", "layout", "string", ...), or null.</summary>
    public string GetResourceEntryName( int resId, string kind = "id" )
    {
      Load();
      // An unknown id gives null here, unlike Android, which throws Resources.NotFoundException.
      lock ( moIds )
        return moNames.TryGetValue( (kind, resId), out string lsName ) ? lsName : null;
    }

    /// <summary>The id of a named resource; an id no field holds gets a fresh id.</summary>
    public int GetIdentifier( string name, string kind )
    {
      Load();
      lock ( moIds )
      {
        // A name with no resource gets a new id from miNextId here, unlike Android, where
        // GetIdentifier gives 0 when no such resource exists.
        if ( !moIds.TryGetValue( (kind, name), out int liId ) )
        {
          moIds[(kind, name)] = liId = miNextId++;
          moNames[(kind, liId)] = name;
        }
        return liId;
      }
    }

    XElement Value( int resId, string kind )
    {
      string lsName = GetResourceEntryName( resId, kind );
      if ( lsName == null || !moValues.TryGetValue( (kind, lsName), out XElement loValue ) )
        throw new NotFoundException( $"{kind} resource 0x{resId:x} ({lsName}) not found" );
      return loValue;
    }

    /// <summary>A value from the layout or values files: "@kind/name" references are followed, strings unescaped.</summary>
    public string Resolve( string value )
    {
      Load();
      if ( value == null || !value.StartsWith( "@" ) || !value.Contains( '/' ) )
        return value;
      string[] laParts = value.TrimStart( '@', '+' ).Split( '/' );
      string lsKind = laParts[0].Contains( ':' ) ? laParts[0].Split( ':' )[1] : laParts[0];
      return moValues.TryGetValue( (lsKind, laParts[1]), out XElement loValue ) ? Text( loValue ) : value;
    }

    string Text( XElement element ) =>
      Resolve( element.Value.Trim().Trim( '"' ).Replace( "\\'", "'" ).Replace( "\\\"", "\"" ).Replace( "\\n", "\n" ) );

    public string GetString( int resId ) => Text( Value( resId, "string" ) );
    public int GetColor( int resId ) => ParseColor( Text( Value( resId, "color" ) ) );

    /// <summary>"#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB" as an ARGB int.</summary>
    public static int ParseColor( string color )
    {
      string lsHex = color.TrimStart( '#' );
      if ( lsHex.Length <= 4 )
        lsHex = string.Concat( lsHex.Select( c => new string( c, 2 ) ) );
      if ( lsHex.Length == 6 )
        lsHex = "ff" + lsHex;
      return (int)uint.Parse( lsHex, NumberStyles.HexNumber );
    }

    public class NotFoundException : Exception
    {
      public NotFoundException( string message ) : base( message )
      {
      }
    }
  }

  public partial class Configuration : Java.Lang.Object
  {
  }

  public partial class ColorStateList : Java.Lang.Object
  {
    public ColorStateList( int color )
    {
      DefaultColor = color;
    }

    public int DefaultColor { get; }

    public static ColorStateList ValueOf( int color ) => new ColorStateList( color );
  }
}
