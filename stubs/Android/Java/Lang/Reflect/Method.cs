// Stand-in for the Java runtime of Mono.Android: java.lang.reflect.Method over the .NET method of the same name.
using System.Reflection;

namespace Java.Lang.Reflect
{
  /// <summary>
  /// The result is converted back to a Java object; any type other than null, Object, bool, int,
  /// long or double comes back as its string, unlike Java's Method.invoke, which returns the object
  /// itself.
  /// </summary>
  public sealed class Method : Object
  {
    private readonly MethodInfo moMethod;

    internal Method( MethodInfo poMethod )
    {
      moMethod = poMethod;
    }

    public Object Invoke( Object poReceiver, params Object[] paArgs )
    {
      object[] laArgs = paArgs == null ? new object[0] : System.Array.ConvertAll( paArgs, a => a?.NetValue );
      object loResult = moMethod.Invoke( moMethod.IsStatic ? null : poReceiver, laArgs );
      switch ( loResult )
      {
        case null: return null;
        case Object loObject: return loObject;
        case bool lbValue: return lbValue;
        case int liValue: return liValue;
        case long llValue: return llValue;
        case double ldValue: return ldValue;
        default: return loResult.ToString();
      }
    }
  }
}
