// Stand-in for Telerik UI for Android: the function interfaces the list's group and sort descriptors are written against.
namespace Com.Telerik.Android.Common
{
  public interface IFunction
  {
    Java.Lang.Object Apply( Java.Lang.Object p0 );
  }

  public interface IFunction2
  {
    Java.Lang.Object Apply( Java.Lang.Object p0, Java.Lang.Object p1 );
  }
}
