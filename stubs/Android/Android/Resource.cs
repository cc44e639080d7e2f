// Stand-in for the Android host: the framework's own resource ids.
namespace Android
{
  public partial class Resource
  {
    public static partial class Id
    {
      public const int Home = 16908332;
      public const int Content = 16908290;
    }
  }
}
