// Stand-in for the Android support design library: a navigation view whose menu (the layout's app:menu resource) shows as one tappable child per item.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
  public class NavigationView : ViewGroup
  {
    public interface IOnNavigationItemSelectedListener
    {
      bool OnNavigationItemSelected( IMenuItem poMenuItem );
    }

    public class NavigationItemSelectedEventArgs : EventArgs
    {
      public NavigationItemSelectedEventArgs( bool pbHandled, IMenuItem poMenuItem )
      {
        Handled = pbHandled;
        MenuItem = poMenuItem;
      }

      public bool Handled { get; set; }
      public IMenuItem MenuItem { get; private set; }
    }

    private NavigationMenu moMenu;
    private IOnNavigationItemSelectedListener moListener;

    public NavigationView( Context poContext ) : base( poContext )
    {
    }

    public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

    public IMenu Menu
    {
      get
      {
        if ( moMenu == null )
        {
          string ltMenu;
          moMenu = new NavigationMenu();
          if ( LayoutAttributes.TryGetValue( "menu", out ltMenu ) && ltMenu != null )
            InflateMenu( ltMenu );
        }
        return moMenu;
      }
    }

    public void SetNavigationItemSelectedListener( IOnNavigationItemSelectedListener poListener ) => moListener = poListener;

    /// <summary>Reads Resources/menu/&lt;name&gt;.xml of the app ("@menu/name") and adds a text view per item; a tap selects the item.</summary>
    private void InflateMenu( string ptMenu )
    {
      var loResources = new AppResources( Context );
      XDocument loXml = loResources.Read( "menu", ptMenu.Substring( ptMenu.IndexOf( '/' ) + 1 ) );
      if ( loXml == null )
        return;
      foreach ( XElement loElement in loXml.Descendants().Where( e => e.Name.LocalName == "item" ) )
      {
        string ltId = Attribute( loElement, "id" );
        var loItem = new NavigationMenuItem( ltId == null ? -1 : loResources.Id( ltId ), new TextView( Context ) );
        loItem.View.Id = loItem.ItemId;
        loItem.SetTitle( loResources.Text( Attribute( loElement, "title" ) ) );
        loItem.SetCheckable( Attribute( loElement, "checkable" ) == "true" );
        loItem.SetChecked( Attribute( loElement, "checked" ) == "true" );
        loItem.View.Visibility = Attribute( loElement, "visible" ) == "false" ? ViewStates.Gone : ViewStates.Visible;
        loItem.View.Click += ( s, e ) => Select( loItem );
        moMenu.Items.Add( loItem );
        AddView( loItem.View );
      }
    }

    private void Select( NavigationMenuItem poItem )
    {
      var loArgs = new NavigationItemSelectedEventArgs( true, poItem );
      NavigationItemSelected?.Invoke( this, loArgs );
      moListener?.OnNavigationItemSelected( poItem );
    }

    private static string Attribute( XElement poElement, string ptLocalName ) => poElement.Attributes().FirstOrDefault( a => a.Name.LocalName == ptLocalName )?.Value;
  }

  internal sealed class NavigationMenu : Java.Lang.Object, IMenu
  {
    public readonly List<NavigationMenuItem> Items = new List<NavigationMenuItem>();

    public IMenuItem FindItem( int piId ) => Items.Find( i => i.ItemId == piId );
  }

  /// <summary>A menu item; its view (if any) shows its title.</summary>
  internal sealed class NavigationMenuItem : Java.Lang.Object, IMenuItem
  {
    public NavigationMenuItem( int piId, TextView poView )
    {
      ItemId = piId;
      View = poView;
    }

    public int ItemId { get; private set; }
    public TextView View { get; private set; }
    public string Title { get; private set; }
    public bool IsCheckable { get; private set; }
    public bool IsChecked { get; private set; }

    public IMenuItem SetCheckable( bool pbCheckable )
    {
      IsCheckable = pbCheckable;
      return this;
    }

    public IMenuItem SetChecked( bool pbChecked )
    {
      IsChecked = pbChecked;
      return this;
    }

    public IMenuItem SetTitle( string ptTitle )
    {
      Title = ptTitle;
      if ( View != null )
        View.Text = ptTitle;
      return this;
    }
  }

  /// <summary>The app's own resources as the app assembly embeds them ("Resources/&lt;folder&gt;/&lt;file&gt;") and its Resource.Id fields.</summary>
  internal sealed class AppResources
  {
    private static int miNextId = 0x7f0f0000;
    private static readonly Dictionary<string, int> moFreshIds = new Dictionary<string, int>();
    private readonly Assembly moAssembly;

    public AppResources( Context poContext )
    {
      moAssembly = poContext?.GetType().Assembly;
    }

    public XDocument Read( string ptFolder, string ptName )
    {
      string ltResource = "Resources/" + ptFolder + "/" + ptName + ".xml";
      Assembly loAssembly = moAssembly?.GetManifestResourceNames().Contains( ltResource ) == true ? moAssembly
        : AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault( a => !a.IsDynamic && a.GetManifestResourceNames().Contains( ltResource ) );
      if ( loAssembly == null )
        return null;
      using ( Stream loStream = loAssembly.GetManifestResourceStream( ltResource ) )
        return XDocument.Load( loStream );
    }

    /// <summary>The value of "@+id/name" or "@id/name" in Resource.Id of the app, else a fresh id kept for the name.</summary>
    public int Id( string ptId )
    {
      string ltName = ptId.Substring( ptId.IndexOf( '/' ) + 1 );
      Type loIds = moAssembly?.GetTypes().FirstOrDefault( t => t.Name == "Id" && t.DeclaringType?.Name == "Resource" );
      FieldInfo loField = loIds?.GetField( ltName, BindingFlags.Public | BindingFlags.Static );
      if ( loField != null )
        return Convert.ToInt32( loField.GetValue( null ) );
      lock ( moFreshIds )
      {
        int liId;
        if ( !moFreshIds.TryGetValue( ltName, out liId ) )
          moFreshIds[ltName] = liId = miNextId++;
        return liId;
      }
    }

    /// <summary>A literal text, or "@string/name" from the app's values files.</summary>
    public string Text( string ptValue )
    {
      if ( ptValue == null || !ptValue.StartsWith( "@string/" ) || moAssembly == null )
        return ptValue;
      string ltName = ptValue.Substring( "@string/".Length );
      foreach ( string ltResource in moAssembly.GetManifestResourceNames().Where( n => n.StartsWith( "Resources/values" ) && n.EndsWith( ".xml" ) ) )
      {
        using ( Stream loStream = moAssembly.GetManifestResourceStream( ltResource ) )
        {
          XElement loString = XDocument.Load( loStream ).Root?.Elements( "string" ).FirstOrDefault( e => (string)e.Attribute( "name" ) == ltName );
          if ( loString != null )
            return loString.Value;
        }
      }
      return ptValue;
    }
  }
}
