// Stand-in for the Android host: the package manager answering from the app's AndroidManifest.xml (a resource of the app assembly), and the manifest enums.
using System.Xml.Linq;

namespace Android.Content.PM
{
  public partial class PackageManager : Java.Lang.Object
  {
    static readonly XNamespace ANDROID = "http://schemas.android.com/apk/res/android";

    /// <summary>The app's manifest element: package, android:versionCode, android:versionName.</summary>
    internal static XElement Manifest
    {
      get
      {
        using var loStream = Android.App.AndroidHost.AppAssembly.GetManifestResourceStream( "AndroidManifest.xml" );
        return XElement.Load( loStream );
      }
    }

    public PackageInfo GetPackageInfo( string packageName, PackageInfoFlags flags )
    {
      XElement loManifest = Manifest;
      return new PackageInfo
      {
        PackageName = packageName,
        VersionName = (string)loManifest.Attribute( ANDROID + "versionName" ),
        VersionCode = (int)loManifest.Attribute( ANDROID + "versionCode" )
      };
    }
  }

  public partial class PackageInfo : Java.Lang.Object
  {
    public string PackageName;
    public string VersionName;
    public int VersionCode;
  }

  [System.Flags]
  public enum PackageInfoFlags
  {
    Activities = 1,
  }

  public enum ScreenOrientation
  {
    Unspecified = -1,
    Landscape = 0,
    Portrait = 1,
  }

  public enum LaunchMode
  {
    Multiple = 0,
    SingleTop = 1,
    SingleTask = 2,
    SingleInstance = 3,
  }
}
