// Stand-in for the Android support library (v7): a toolbar with a navigation button and a title as children.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
  public class Toolbar : ViewGroup
  {
    public class NavigationClickEventArgs : EventArgs
    {
    }

    private ImageButton moNavigationButton;
    private TextView moTitleView;
    private string mtTitle;
    private bool mbShowTitle = true;

    public Toolbar( Context poContext ) : base( poContext )
    {
    }

    public event EventHandler<NavigationClickEventArgs> NavigationClick;

    /// <summary>What a tap on the navigation button does when nobody listens to NavigationClick (the action bar's "home").</summary>
    internal Action NavigationDefault { get; set; }

    public string Title
    {
      get { return mtTitle; }
      set
      {
        mtTitle = value;
        UpdateTitle();
      }
    }

    internal bool ShowTitle
    {
      get { return mbShowTitle; }
      set
      {
        mbShowTitle = value;
        UpdateTitle();
      }
    }

    public void SetNavigationIcon( int piResId )
    {
      // The resource id is ignored, so only the button is made. The library's Toolbar shows that
      // drawable as the navigation icon.
      EnsureNavigationButton();
    }

    internal void EnsureNavigationButton()
    {
      if ( moNavigationButton != null )
        return;
      moNavigationButton = new ImageButton( Context );
      moNavigationButton.Click += ( s, e ) =>
      {
        if ( NavigationClick != null )
          NavigationClick( this, new NavigationClickEventArgs() );
        else
          NavigationDefault?.Invoke();
      };
      AddView( moNavigationButton, 0 );
    }

    private void UpdateTitle()
    {
      if ( moTitleView == null && !string.IsNullOrEmpty( mtTitle ) )
      {
        moTitleView = new TextView( Context );
        AddView( moTitleView, moNavigationButton == null ? 0 : 1 );
      }
      if ( moTitleView == null )
        return;
      moTitleView.Text = mtTitle;
      moTitleView.Visibility = mbShowTitle && !string.IsNullOrEmpty( mtTitle ) ? ViewStates.Visible : ViewStates.Gone;
    }
  }
}
