// Needs of android-support from android-core's types (members the fragments, pagers, lists, drawer, toolbar and navigation view call); the coordinator folds these into android-core's files.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Views
{
  public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

  public partial class View
  {
    public virtual int Id { get; set; } = -1;
    public virtual ViewStates Visibility { get; set; }
    public event EventHandler Click;
    public virtual bool PerformClick() { Click?.Invoke( this, EventArgs.Empty ); return Click != null; }
    public View FindViewById( int piId ) => FindViewTraversal( piId );
    public T FindViewById<T>( int piId ) where T : View => (T)FindViewById( piId );
    internal virtual View FindViewTraversal( int piId ) => Id == piId ? this : null;
  }

  public partial class ViewGroup
  {
    private readonly List<View> moChildren = new List<View>();
    public int ChildCount => moChildren.Count;
    public View GetChildAt( int piIndex ) => piIndex >= 0 && piIndex < moChildren.Count ? moChildren[piIndex] : null;
    /// <summary>Virtual; AddView(View) and the inflater come through it (DrawerLayout hides its closed drawers there).</summary>
    public virtual void AddView( View poChild ) => AddView( poChild, -1 );
    public virtual void AddView( View poChild, int piIndex ) => moChildren.Insert( piIndex < 0 ? moChildren.Count : piIndex, poChild );
    public void RemoveView( View poChild ) => moChildren.Remove( poChild );
    public void RemoveAllViews() => moChildren.Clear();
    internal override View FindViewTraversal( int piId )
    {
      if ( Id == piId ) return this;
      foreach ( View loChild in moChildren ) { View loFound = loChild.FindViewTraversal( piId ); if ( loFound != null ) return loFound; }
      return null;
    }
  }

  public partial class LayoutInflater
  {
    public static LayoutInflater From( Context poContext ) => new LayoutInflater();
  }

  public partial interface IMenu
  {
    IMenuItem FindItem( int piId );
  }

  public partial interface IMenuItem : IDisposable
  {
    int ItemId { get; }
    IMenuItem SetCheckable( bool pbCheckable );
    IMenuItem SetChecked( bool pbChecked );
    IMenuItem SetTitle( string ptTitle );
  }
}

namespace Android.Widget
{
  public partial class TextView : View
  {
    public TextView( Context poContext ) : base( poContext ) { }
    public string Text { get; set; }
  }

  public partial class ImageView : View
  {
    public ImageView( Context poContext ) : base( poContext ) { }
  }

  public partial class ImageButton : ImageView
  {
    public ImageButton( Context poContext ) : base( poContext ) { }
  }
}

namespace Android.App
{
  public partial class Activity
  {
    protected virtual void OnStart() { }
    protected virtual void OnResume() { }
    protected virtual void OnPause() { }
    protected virtual void OnStop() { }
    protected virtual void OnDestroy() { }
    public virtual void OnBackPressed() { }
    public virtual bool OnOptionsItemSelected( IMenuItem poItem ) => false;
    public View FindViewById( int piId ) => null;
  }

  public static partial class AndroidHost
  {
    /// <summary>The app's assembly, which embeds Resources/&lt;folder&gt;/&lt;file&gt;.</summary>
    public static System.Reflection.Assembly AppAssembly { get; set; }
  }

  public partial class Dialog : Java.Lang.Object
  {
    public Dialog( Context poContext ) { }
    public void SetContentView( View poView ) { }
    public void Show() { }
    public void Dismiss() => DismissEvent?.Invoke( this, EventArgs.Empty );
    public event EventHandler DismissEvent;
  }
}

namespace Android.Content
{
  public partial class Context
  {
    public virtual Res.Resources Resources => new Res.Resources();
  }
}

namespace Android.Content.Res
{
  public partial class ColorStateList : Java.Lang.Object
  {
    public static ColorStateList ValueOf( int piColor ) => new ColorStateList();
  }

  public partial class Resources : Java.Lang.Object
  {
    /// <summary>The id of a named resource of a kind ("id", "menu", ...); an id no field holds gets a fresh id.</summary>
    public int GetIdentifier( string ptName, string ptKind ) => 0;
    /// <summary>A value as written in a resource file, "@string/name" and the like followed.</summary>
    public string Resolve( string ptValue ) => ptValue;
    public int GetColor( int piId ) => 0;
  }
  public partial class Configuration : Java.Lang.Object { }
}

namespace Android.OS
{
  public partial interface IParcelable { }
}

namespace Android
{
  public partial class Resource
  {
    public partial class Id
    {
      public const int Home = 16908332;
    }
  }
}
