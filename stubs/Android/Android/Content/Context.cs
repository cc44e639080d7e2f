// Stand-in for the Android host: the context chain every activity, service and application derives from.
namespace Android.Content
{
  public partial class Context : Java.Lang.Object
  {
  }

  public partial class ContextWrapper : Context
  {
  }

  public partial class Intent : Java.Lang.Object
  {
  }
}
