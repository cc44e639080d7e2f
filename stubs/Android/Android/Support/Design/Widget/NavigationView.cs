// Stand-in for the Android support design library: a navigation view whose menu (the layout's app:menu resource) shows as one tappable child per item.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    private NavigationMenu moMenu;
    private IOnNavigationItemSelectedListener moListener;

    public NavigationView( Context poContext ) : base( poContext )
    {
    }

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
      Android.Content.Res.Resources loResources = Context.Resources;
      XDocument loXml;
      using ( Stream loStream = Android.App.AndroidHost.AppAssembly?.GetManifestResourceStream( "Resources/menu/" + ptMenu.Substring( ptMenu.IndexOf( '/' ) + 1 ) + ".xml" ) )
      {
        // A missing menu resource leaves the menu empty here, while Android throws
        // Resources.NotFoundException for it.
        if ( loStream == null )
          return;
        loXml = XDocument.Load( loStream );
      }
      // All item elements at any depth go into one flat list, so submenu items show as plain items
      // and group attributes such as checkableBehavior are ignored, unlike Android.
      foreach ( XElement loElement in loXml.Descendants().Where( e => e.Name.LocalName == "item" ) )
      {
        string ltId = Attribute( loElement, "id" );
        var loItem = new NavigationMenuItem( ltId == null ? -1 : loResources.GetIdentifier( ltId.Substring( ltId.IndexOf( '/' ) + 1 ), "id" ), new TextView( Context ) );
        loItem.View.Id = loItem.ItemId;
        loItem.SetTitle( loResources.Resolve( Attribute( loElement, "title" ) ) );
        loItem.SetCheckable( Attribute( loElement, "checkable" ) == "true" );
        loItem.SetChecked( Attribute( loElement, "checked" ) == "true" );
        loItem.View.Visibility = Attribute( loElement, "visible" ) == "false" ? ViewStates.Gone : ViewStates.Visible;
        loItem.View.Click += ( s, e ) => Select( loItem );
        moMenu.Items.Add( loItem );
        AddView( loItem.View );
      }
    }

    /// <summary>
    /// The listener's result is ignored, unlike Android, where a true result marks the tapped item
    /// as the selected one.
    /// </summary>
    private void Select( NavigationMenuItem poItem ) => moListener?.OnNavigationItemSelected( poItem );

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
}
