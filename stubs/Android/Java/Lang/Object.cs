// Stand-in for the Java runtime of Mono.Android: the root of every Java-backed type, its class, and the few java.lang types the app names.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Java.Lang
{
  public partial class Object : IDisposable
  {
    // the .NET value a boxed Java value (java.lang.Double, Integer, String ...) stands for; null for other objects
    private object moNetValue;

    public Object()
    {
    }

    public virtual void Dispose()
    {
    }

    public Class Class => Class.FromType( GetType() );

    public static implicit operator Object( bool pbValue ) => new Boolean( pbValue );
    public static implicit operator Object( int piValue ) => new Object { moNetValue = piValue };
    public static implicit operator Object( long plValue ) => new Object { moNetValue = plValue };
    public static implicit operator Object( double pdValue ) => new Object { moNetValue = pdValue };
    public static implicit operator Object( string ptValue ) => ptValue == null ? null : new Object { moNetValue = ptValue };

    public static explicit operator int( Object poValue ) => Convert.ToInt32( poValue.NetValue );
    public static explicit operator string( Object poValue ) => poValue?.ToString();

    /// <summary>The .NET value of a boxed Java value, else the object itself.</summary>
    internal object NetValue => moNetValue ?? this;

    public override string ToString() => moNetValue != null ? Convert.ToString( moNetValue, System.Globalization.CultureInfo.InvariantCulture ) : base.ToString();

    public override bool Equals( object poOther ) => moNetValue != null ? poOther is Object loOther && moNetValue.Equals( loOther.moNetValue ) : base.Equals( poOther );

    public override int GetHashCode() => moNetValue != null ? moNetValue.GetHashCode() : base.GetHashCode();

    internal void SetNetValue( object poValue ) => moNetValue = poValue;
  }

  /// <summary>java.lang.Class: the Java name of a .NET type ([Register] name, else the lower-cased namespace and the class name).</summary>
  public sealed class Class : Object
  {
    private static readonly Dictionary<string, Type> moTypesByName = new Dictionary<string, Type>();

    private Class( Type poType, string ptName )
    {
      Type = poType;
      Name = ptName;
    }

    public string Name { get; private set; }

    internal Type Type { get; private set; }

    public static Class FromType( Type poType )
    {
      string ltName = RegisteredName( poType ) ?? ( poType.Namespace ?? "" ).ToLowerInvariant() + "." + poType.Name;
      lock ( moTypesByName )
        moTypesByName[ltName] = poType;
      return new Class( poType, ltName );
    }

    /// <summary>Finds the .NET type of a Java class name (as Class.FromType gives it, or a [Register] name) or of a .NET type name.</summary>
    internal static Class ForName( string ptName )
    {
      Type loType;
      lock ( moTypesByName )
        moTypesByName.TryGetValue( ptName, out loType );
      // a .NET type name (assembly-qualified) is taken as it is
      loType = loType ?? Type.GetType( ptName, false );
      if ( loType == null )
      {
        foreach ( Assembly loAssembly in AppDomain.CurrentDomain.GetAssemblies() )
        {
          Type[] laTypes;
          try { laTypes = loAssembly.GetTypes(); }
          catch ( ReflectionTypeLoadException ex ) { laTypes = Array.FindAll( ex.Types, t => t != null ); }
          loType = Array.Find( laTypes, t => ptName == RegisteredName( t ) || string.Equals( ptName, t.FullName, StringComparison.OrdinalIgnoreCase ) );
          if ( loType != null )
            break;
        }
      }
      if ( loType == null )
        throw new Exception( "ClassNotFoundException: " + ptName );
      return FromType( loType );
    }

    public Reflect.Method GetMethod( string ptName, params Class[] paParameterTypes )
    {
      int liCount = paParameterTypes?.Length ?? 0;
      MethodInfo loMethod = Array.Find( Type.GetMethods( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static ),
                                        m => string.Equals( m.Name, ptName, StringComparison.OrdinalIgnoreCase ) && m.GetParameters().Length == liCount );
      if ( loMethod == null )
        throw new Exception( "NoSuchMethodException: " + Name + "." + ptName );
      return new Reflect.Method( loMethod );
    }

    private static string RegisteredName( Type poType )
    {
      foreach ( CustomAttributeData loAttribute in poType.GetCustomAttributesData() )
        if ( loAttribute.AttributeType.Name == "RegisterAttribute" && loAttribute.ConstructorArguments.Count > 0 )
          return loAttribute.ConstructorArguments[0].Value as string;
      return null;
    }
  }

  public sealed partial class Boolean : Object
  {
    public static readonly Boolean True = new Boolean( true );
    public static readonly Boolean False = new Boolean( false );

    public Boolean( bool pbValue )
    {
      SetNetValue( pbValue );
    }
  }

  public sealed class StringBuilder : Object
  {
    private readonly System.Text.StringBuilder moBuilder;

    public StringBuilder( int piCapacity )
    {
      moBuilder = new System.Text.StringBuilder( piCapacity );
    }

    public StringBuilder Append( char pcValue )
    {
      moBuilder.Append( pcValue );
      return this;
    }

    public override string ToString() => moBuilder.ToString();
  }

  /// <summary>java.lang.Iterable: what can be walked with for-each.</summary>
  public interface IIterable : System.Collections.IEnumerable
  {
  }

  public class Exception : System.Exception
  {
    public Exception()
    {
    }

    public Exception( string ptMessage ) : base( ptMessage )
    {
    }
  }
}
