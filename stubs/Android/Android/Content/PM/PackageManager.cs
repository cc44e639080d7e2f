// Stand-in for the Android host: the package manager answering from the app assembly, and the manifest enums.
using System.Reflection;

namespace Android.Content.PM
{
  public partial class PackageManager : Java.Lang.Object
  {
    public PackageInfo GetPackageInfo( string packageName, PackageInfoFlags flags )
    {
      Assembly loApp = Android.App.AndroidHost.AppAssembly;
      var loVersion = loApp?.GetName().Version ?? new System.Version( 1, 0 );
      return new PackageInfo
      {
        PackageName = packageName,
        VersionName = loApp?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split( '+' )[0] ?? loVersion.ToString( 3 ),
        VersionCode = loVersion.Major * 10000 + loVersion.Minor * 100 + loVersion.Build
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
