// Stand-in for Android.Webkit of Mono.Android: a web view keeps the address it is asked to load; nothing is rendered.
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
  public class WebView : ViewGroup
  {
    public WebView( Context poContext ) : base( poContext )
    {
    }

    public WebSettings Settings { get; } = new WebSettings();

    public string Url { get; private set; }

    public WebChromeClient WebChromeClient { get; private set; }

    public void SetWebChromeClient( WebChromeClient poClient ) => WebChromeClient = poClient;

    public void LoadUrl( string ptUrl ) => Url = ptUrl;
  }

  public class WebSettings : Java.Lang.Object
  {
    public bool JavaScriptEnabled { get; set; }
    public bool AllowFileAccessFromFileURLs { get; set; }
    public bool AllowUniversalAccessFromFileURLs { get; set; }
    public bool BuiltInZoomControls { get; set; }
  }

  public class WebChromeClient : Java.Lang.Object
  {
  }
}
