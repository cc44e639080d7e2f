// Stand-in for the Android host: members of types other parts of the stand-in own that android-core needs (folded in at merge).
namespace Android.Net
{
  public partial class Uri : Java.Lang.Object, Android.OS.IParcelable
  {
  }
}

namespace Android.Graphics
{
  public partial class Bitmap : Java.Lang.Object
  {
  }
}

namespace Android.Text.Method
{
  public partial interface IMovementMethod
  {
  }
}

namespace Java.Lang
{
  public partial class Boolean : Object
  {
    public static readonly Boolean True = new Boolean();
  }
}

namespace Java.IO
{
  public partial class File : Java.Lang.Object
  {
    public File( string path )
    {
      AbsolutePath = path;
    }

    public string AbsolutePath { get; }
  }
}
