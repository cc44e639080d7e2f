// Stand-in for the Android host: the inflater that builds view trees from the app's embedded Resources/layout/*.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
  public partial class LayoutInflater : Java.Lang.Object
  {
    /// <summary>Where a bare element name is looked for, in order.</summary>
    public static List<string> ViewNamespaces { get; } = new List<string> { "Android.Widget", "Android.Views", "Android.Webkit" };

    /// <summary>Raised on the UI thread for each view made from a layout, after its attributes and children are set.</summary>
    public static event Action<View> ViewInflated;

    static Dictionary<string, Type> moTypes;

    LayoutInflater( Context context )
    {
      Context = context;
    }

    public Context Context { get; }

    public static LayoutInflater From( Context context ) => new LayoutInflater( context );

    public View Inflate( int resource, ViewGroup root ) => Inflate( resource, root, root != null );

    public View Inflate( int resource, ViewGroup root, bool attachToRoot )
    {
      XElement loLayout = Load( resource );
      if ( loLayout.Name.LocalName == "merge" )
      {
        if ( root == null || !attachToRoot )
          throw new InflateException( "<merge /> can be used only with a valid ViewGroup root and attachToRoot=true" );
        AddChildren( loLayout, root );
        return root;
      }
      View loView = Create( loLayout );
      // Given a root but attachToRoot false, this stub never consults the root, while the platform
      // inflater uses it to build the view's layout parameters.
      if ( root != null && attachToRoot )
      {
        root.AddView( loView );
        return root;
      }
      return loView;
    }

    static XElement Load( int resource ) =>
      Load( Resources.System.GetResourceEntryName( resource, "layout" ) ?? throw new InflateException( $"layout 0x{resource:x} is no field of Resource.Layout" ) );

    static XElement Load( string name )
    {
      using var loStream = AndroidHost.AppAssembly?.GetManifestResourceStream( $"Resources/layout/{name}.xml" )
                           ?? throw new InflateException( $"layout Resources/layout/{name}.xml is not embedded in the app" );
      return XDocument.Load( loStream ).Root;
    }

    void AddChildren( XElement element, ViewGroup parent )
    {
      foreach ( XElement loChild in element.Elements() )
      {
        // A requestFocus element is skipped, so its parent does not take focus as it does on the
        // platform.
        if ( loChild.Name.LocalName == "requestFocus" )
          continue;
        if ( loChild.Name.LocalName == "include" && Load( Name( Attribute( loChild, "layout" ) ) ) is XElement loIncluded && loIncluded.Name.LocalName == "merge" )
          AddChildren( loIncluded, parent );
        else
          parent.AddView( Create( loChild ) );
      }
    }

    static string Attribute( XElement element, string name ) => element.Attributes().FirstOrDefault( a => a.Name.LocalName == name )?.Value;

    /// <summary>"@+id/x", "@id/x", "@android:id/x" or "@layout/x" -> "x".</summary>
    static string Name( string reference ) => reference.Substring( reference.IndexOf( '/' ) + 1 );

    View Create( XElement element )
    {
      if ( element.Name.LocalName == "include" )
      {
        View loIncluded = Create( Load( Name( Attribute( element, "layout" ) ) ) );
        // Only the include element's id and visibility override the included root here. The
        // platform also applies the include's layout_ attributes.
        foreach ( XAttribute loOverride in element.Attributes().Where( a => a.Name.LocalName is "id" or "visibility" ) )
          Apply( loIncluded, loOverride.Name.LocalName, loOverride.Value );
        return loIncluded;
      }
      string lsName = element.Name.LocalName == "view" ? Attribute( element, "class" ) : element.Name.LocalName;
      var loView = (View)Activator.CreateInstance( Find( lsName ), Context );
      foreach ( XAttribute loAttribute in element.Attributes().Where( a => !a.IsNamespaceDeclaration ) )
        loView.LayoutAttributes[loAttribute.Name.LocalName] = loAttribute.Value;
      foreach ( var loPair in loView.LayoutAttributes )
        Apply( loView, loPair.Key, loPair.Value );
      if ( loView is ViewGroup loGroup )
        AddChildren( element, loGroup );
      ViewInflated?.Invoke( loView );
      return loView;
    }

    static void Apply( View view, string name, string value )
    {
      string lsValue = Resources.System.Resolve( value );
      // Only these attributes take effect, and any other stays in LayoutAttributes alone. Platform
      // views read every attribute they support when they are constructed.
      switch ( name )
      {
        case "id": view.Id = Resources.System.GetIdentifier( Name( value ), "id" ); break;
        case "visibility": view.Visibility = Enum.Parse<ViewStates>( value, true ); break;
        case "enabled": view.Enabled = bool.Parse( lsValue ); break;
        case "text" when view is TextView loText: loText.Text = lsValue; break;
        case "hint" when view is TextView loHint: loHint.Hint = lsValue; break;
        case "checked" when view is CompoundButton loCheck: loCheck.Checked = bool.Parse( lsValue ); break;
      }
    }

    /// <summary>A bare name in ViewNamespaces, else by its full .NET name, else by a Java name (any case), else by its unique simple name.</summary>
    static Type Find( string name )
    {
      if ( moTypes == null )
      {
        foreach ( AssemblyName loReference in AndroidHost.AppAssembly?.GetReferencedAssemblies() ?? new AssemblyName[0] )
          try
          {
            Assembly.Load( loReference );
          }
          catch ( Exception )
          {
          }
        moTypes = new Dictionary<string, Type>( StringComparer.OrdinalIgnoreCase );
        foreach ( Assembly loAssembly in AppDomain.CurrentDomain.GetAssemblies() )
        {
          Type[] laTypes;
          try
          {
            laTypes = loAssembly.GetTypes();
          }
          catch ( ReflectionTypeLoadException ex )
          {
            laTypes = ex.Types.Where( t => t != null ).ToArray();
          }
          foreach ( Type loType in laTypes.Where( t => typeof( View ).IsAssignableFrom( t ) && !t.IsAbstract && !t.IsGenericTypeDefinition ) )
          {
            moTypes.TryAdd( loType.FullName.Replace( '+', '.' ), loType );
            if ( !moTypes.TryAdd( "?" + loType.Name, loType ) )
              moTypes["?" + loType.Name] = null;
          }
        }
      }
      Type loFound = name.Contains( '.' ) ? moTypes.GetValueOrDefault( name )
        : ViewNamespaces.Select( n => moTypes.GetValueOrDefault( n + "." + name ) ).FirstOrDefault( t => t != null );
      return loFound ?? moTypes.GetValueOrDefault( "?" + name.Split( '.' ).Last() )
             ?? throw new InflateException( $"Binary XML: error inflating class {name}" );
    }
  }
}
