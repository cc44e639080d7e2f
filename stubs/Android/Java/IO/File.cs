// Stand-in for the Java runtime of Mono.Android: java.io.File as a path.
namespace Java.IO
{
  public partial class File : Java.Lang.Object
  {
    public File( string ptPath )
    {
      Path = ptPath;
    }

    public string Path { get; private set; }

    public string AbsolutePath => System.IO.Path.GetFullPath( Path );
  }
}
