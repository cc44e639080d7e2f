// Stand-in for the Android host: views and view groups (a tree with ids, texts and click events, nothing drawn), menus, input.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Views
{
  public partial class View : Java.Lang.Object
  {
    public const int NoId = -1;

    public View( Context context )
    {
      Context = context;
    }

    public Context Context { get; private set; }

    /// <summary>The attributes of the layout element this view was inflated from, by their name in the file
    /// without namespace prefix ("id", "text", "MvxBind", ...); empty for a view made in code.</summary>
    public IDictionary<string, string> LayoutAttributes { get; set; } = new Dictionary<string, string>();

    public int Id { get; set; } = NoId;
    public virtual ViewStates Visibility { get; set; }
    public virtual bool Enabled { get; set; } = true;
    public Java.Lang.Object Tag { get; set; }
    public IViewParent Parent { get; internal set; }
    public int Width { get; set; }
    public int Height { get; set; }
    /// <summary>
    /// WindowToken is always null in this stub, while on the platform it is set while the view is
    /// attached to a window.
    /// </summary>
    public IBinder WindowToken => null;
    public bool IsFocused { get; private set; }

    public event EventHandler Click;
    public event EventHandler<FocusChangeEventArgs> FocusChange;

    IOnClickListener moClickListener;

    public void SetOnClickListener( IOnClickListener listener ) => moClickListener = listener;

    /// <summary>A tap: the click listener and the Click handlers run.</summary>
    public virtual bool PerformClick()
    {
      moClickListener?.OnClick( this );
      Click?.Invoke( this, EventArgs.Empty );
      return moClickListener != null || Click != null;
    }

    public View RootView => Parent is View loParent ? loParent.RootView : this;

    /// <summary>
    /// Any view takes focus and true is returned. The platform returns false for a view that is not
    /// focusable or not visible.
    /// </summary>
    public bool RequestFocus()
    {
      RootView.FindFocus()?.ClearFocus();
      IsFocused = true;
      FocusChange?.Invoke( this, new FocusChangeEventArgs( true ) );
      return true;
    }

    public void ClearFocus()
    {
      if ( !IsFocused )
        return;
      IsFocused = false;
      FocusChange?.Invoke( this, new FocusChangeEventArgs( false ) );
    }

    public virtual View FindFocus() => IsFocused ? this : null;

    public virtual View FindViewById( int id ) => Id == id ? this : null;

    public T FindViewById<T>( int id ) where T : View => (T)FindViewById( id );

    public interface IOnClickListener
    {
      void OnClick( View v );
    }

    public class FocusChangeEventArgs : EventArgs
    {
      public FocusChangeEventArgs( bool hasFocus )
      {
        HasFocus = hasFocus;
      }

      public bool HasFocus { get; }
    }
  }

  public interface IViewParent
  {
  }

  public partial class ViewGroup : View, IViewParent
  {
    readonly List<View> moChildren = new List<View>();

    public ViewGroup( Context context ) : base( context )
    {
    }

    public int ChildCount => moChildren.Count;

    public View GetChildAt( int index ) => index >= 0 && index < moChildren.Count ? moChildren[index] : null;

    public int IndexOfChild( View child ) => moChildren.IndexOf( child );

    public virtual void AddView( View child ) => AddView( child, -1 );

    /// <summary>
    /// A child that already has a parent throws InvalidOperationException here, where the platform
    /// throws IllegalStateException.
    /// </summary>
    public virtual void AddView( View child, int index )
    {
      if ( child.Parent != null )
        throw new InvalidOperationException( "The specified child already has a parent." );
      child.Parent = this;
      moChildren.Insert( index < 0 ? moChildren.Count : index, child );
    }

    public virtual void RemoveView( View view )
    {
      if ( moChildren.Remove( view ) )
        view.Parent = null;
    }

    public virtual void RemoveAllViews()
    {
      foreach ( View loChild in moChildren )
        loChild.Parent = null;
      moChildren.Clear();
    }

    public override View FindFocus()
    {
      foreach ( View loChild in moChildren )
        if ( loChild.FindFocus() is View loFocus )
          return loFocus;
      return base.FindFocus();
    }

    public override View FindViewById( int id )
    {
      if ( Id == id )
        return this;
      foreach ( View loChild in moChildren )
        if ( loChild.FindViewById( id ) is View loFound )
          return loFound;
      return null;
    }
  }

  public enum ViewStates
  {
    Visible = 0,
    Invisible = 4,
    Gone = 8,
  }

  public partial class MotionEvent : Java.Lang.Object
  {
    public MotionEvent( MotionEventActions action )
    {
      Action = action;
    }

    public MotionEventActions Action { get; }
  }

  public enum MotionEventActions
  {
    Down = 0,
    Up = 1,
    Move = 2,
  }

  public interface IMenu
  {
    IMenuItem FindItem( int id );
  }

  public interface IMenuItem : IDisposable
  {
    int ItemId { get; }
    IMenuItem SetCheckable( bool checkable );
    IMenuItem SetChecked( bool @checked );
    IMenuItem SetTitle( string title );
  }

  [Flags]
  public enum SoftInput
  {
    StateUnspecified = 0,
    StateAlwaysHidden = 3,
    AdjustResize = 0x10,
    AdjustPan = 0x20,
  }

  public class InflateException : Exception
  {
    public InflateException( string message ) : base( message )
    {
    }
  }
}

namespace Android.Views.InputMethods
{
  public partial class InputMethodManager : Java.Lang.Object
  {
    public bool HideSoftInputFromWindow( IBinder windowToken, HideSoftInputFlags flags ) => true;
  }

  [Flags]
  public enum HideSoftInputFlags
  {
    None = 0,
    ImplicitOnly = 1,
    NotAlways = 2,
  }
}
