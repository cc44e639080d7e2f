// Stand-in for MvvmCross, written from the app's callers: registering the app's creatable types by naming convention.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Platform.IoC
{
  public static class MvxTypeExtensions
  {
    /// <summary>The non-abstract types of the assembly that have a public constructor.</summary>
    public static IEnumerable<Type> CreatableTypes( this System.Reflection.Assembly poAssembly )
    {
      return ( poAssembly.GetTypes().Where( t => t.IsClass && !t.IsAbstract && t.GetConstructors().Length > 0 ) );
    }

    public static IEnumerable<Type> EndingWith( this IEnumerable<Type> paTypes, string ptEnding )
    {
      return ( paTypes.Where( t => t.Name.EndsWith( ptEnding, StringComparison.Ordinal ) ) );
    }

    /// <summary>Each type with all the interfaces it implements.</summary>
    public static IEnumerable<KeyValuePair<Type, Type[]>> AsInterfaces( this IEnumerable<Type> paTypes )
    {
      return ( paTypes.Select( t => new KeyValuePair<Type, Type[]>( t, t.GetInterfaces() ) ) );
    }

    /// <summary>One shared instance per type for all its interfaces, built with constructor injection when first resolved.</summary>
    public static void RegisterAsLazySingleton( this IEnumerable<KeyValuePair<Type, Type[]>> paTypes )
    {
      foreach ( var loPair in paTypes )
        MvxSimpleIoCContainer.Instance.RegisterLazySingleton( loPair.Value, loPair.Key );
    }
  }
}
