// Stand-in for the Android host: dialogs shown on top of their activity (AndroidHost.TopScreen) until dismissed.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
  public partial class Dialog : Java.Lang.Object, IDialogInterface
  {
    public Dialog( Context context )
    {
      Context = context;
      WindowContent = new FrameLayout( context ) { Id = Android.Resource.Id.Content };
    }

    public Context Context { get; }
    public Activity OwnerActivity { get; set; }
    public bool IsShowing { get; private set; }
    public bool Cancelable { get; private set; } = true;
    public string Title { get; private set; }

    /// <summary>The window's content frame the dialog's view is put in.</summary>
    public ViewGroup WindowContent { get; }

    public event EventHandler DismissEvent;
    public event EventHandler CancelEvent;

    public virtual void SetContentView( View view )
    {
      WindowContent.RemoveAllViews();
      WindowContent.AddView( view );
    }

    public virtual void SetContentView( int layoutResID ) => SetContentView( LayoutInflater.From( Context ).Inflate( layoutResID, null ) );

    public void SetTitle( string title ) => Title = title;

    public void SetCancelable( bool flag ) => Cancelable = flag;

    /// <summary>
    /// The argument is ignored and nothing is stored, unlike Android, where it sets whether a touch
    /// outside the window cancels the dialog.
    /// </summary>
    public void SetCanceledOnTouchOutside( bool cancel )
    {
    }

    public View FindViewById( int id ) => WindowContent.FindViewById( id );

    public T FindViewById<T>( int id ) where T : View => (T)FindViewById( id );

    public virtual void Show()
    {
      IsShowing = true;
      AndroidHost.RunOnUiThread( () => AndroidHost.Show( this ) );
    }

    public virtual void Dismiss()
    {
      if ( !IsShowing )
        return;
      IsShowing = false;
      AndroidHost.RunOnUiThread( () =>
      {
        AndroidHost.Dialogs.Remove( this );
        DismissEvent?.Invoke( this, EventArgs.Empty );
      } );
    }

    public virtual void Cancel()
    {
      CancelEvent?.Invoke( this, EventArgs.Empty );
      Dismiss();
    }
  }

  /// <summary>A dialog of title, message, the view set and up to three buttons (ids button1 positive, button2 negative,
  /// button3 neutral, as on Android), laid out when first shown unless a content view was set.</summary>
  public partial class AlertDialog : Dialog
  {
    internal string msMessage;
    internal View moView;
    internal readonly List<(int, string, EventHandler<DialogClickEventArgs>)> moButtons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();

    public AlertDialog( Context context ) : base( context )
    {
    }

    public void SetMessage( string message ) => msMessage = message;

    public void SetView( View view ) => moView = view;

    public override void Show()
    {
      if ( WindowContent.ChildCount == 0 )
        SetContentView( Layout() );
      base.Show();
    }

    View Layout()
    {
      var loRoot = new LinearLayout( Context );
      var loResources = Content.Res.Resources.System;
      if ( Title != null )
        loRoot.AddView( new TextView( Context ) { Id = loResources.GetIdentifier( "alertTitle", "id" ), Text = Title } );
      if ( msMessage != null )
        loRoot.AddView( new TextView( Context ) { Id = loResources.GetIdentifier( "message", "id" ), Text = msMessage } );
      if ( moView != null )
        loRoot.AddView( moView );
      foreach ( var (liWhich, lsText, loHandler) in moButtons )
      {
        var loButton = new Button( Context ) { Id = loResources.GetIdentifier( "button" + -liWhich, "id" ), Text = lsText };
        loButton.Click += ( s, e ) =>
        {
          loHandler?.Invoke( this, new DialogClickEventArgs( liWhich ) );
          Dismiss();
        };
        loRoot.AddView( loButton );
      }
      return loRoot;
    }

    public partial class Builder : Java.Lang.Object
    {
      readonly AlertDialog moDialog;

      public Builder( Context context )
      {
        moDialog = new AlertDialog( context );
      }

      public Builder SetTitle( string title )
      {
        moDialog.SetTitle( title );
        return this;
      }

      public Builder SetMessage( string message )
      {
        moDialog.SetMessage( message );
        return this;
      }

      public Builder SetView( View view )
      {
        moDialog.SetView( view );
        return this;
      }

      public Builder SetCancelable( bool cancelable )
      {
        moDialog.SetCancelable( cancelable );
        return this;
      }

      public Builder SetPositiveButton( string text, EventHandler<DialogClickEventArgs> handler ) => Button( -1, text, handler );

      public Builder SetNegativeButton( string text, EventHandler<DialogClickEventArgs> handler ) => Button( -2, text, handler );

      Builder Button( int which, string text, EventHandler<DialogClickEventArgs> handler )
      {
        moDialog.moButtons.Add( (which, text, handler) );
        return this;
      }

      /// <summary>
      /// Each call hands back the same dialog the builder has filled so far, unlike Android, where
      /// every Create call builds a new AlertDialog.
      /// </summary>
      public AlertDialog Create() => moDialog;

      public AlertDialog Show()
      {
        moDialog.Show();
        return moDialog;
      }
    }
  }

  public partial class ProgressDialog : AlertDialog
  {
    /// <summary>
    /// Adds nothing to AlertDialog, so no spinner or progress bar is shown, unlike Android's
    /// ProgressDialog.
    /// </summary>
    public ProgressDialog( Context context ) : base( context )
    {
    }
  }
}
