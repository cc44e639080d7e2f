// Stand-in for MvvmCross, written from the app's callers: IoC container with singletons, lazy singletons and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
  public class MvxSimpleIoCContainer
  {
    /// <summary>One instance, or the type to build it from on first use; shared by every type it is registered under.</summary>
    class cSingleton
    {
      public object Instance;
      public Type LazyType;
    }

    readonly Dictionary<Type, cSingleton> moSingletons = new Dictionary<Type, cSingleton>();

    public static MvxSimpleIoCContainer Instance { get; private set; } = new MvxSimpleIoCContainer();

    /// <summary>Starts with an empty container (the platform's setup, or a test, calls this first).</summary>
    public static MvxSimpleIoCContainer Initialize()
    {
      return ( Instance = new MvxSimpleIoCContainer() );
    }

    public void RegisterSingleton( Type poType, object poInstance )
    {
      lock ( moSingletons )
        moSingletons[poType] = new cSingleton { Instance = poInstance };
    }

    public void RegisterLazySingleton( IEnumerable<Type> paTypes, Type poImplementation )
    {
      var loSingleton = new cSingleton { LazyType = poImplementation };
      lock ( moSingletons )
      {
        foreach ( var loType in paTypes )
          moSingletons[loType] = loSingleton;
      }
    }

    public bool CanResolve( Type poType )
    {
      lock ( moSingletons )
        return ( moSingletons.ContainsKey( poType ) );
    }

    public object Resolve( Type poType )
    {
      cSingleton loSingleton;
      lock ( moSingletons )
      {
        if ( !moSingletons.TryGetValue( poType, out loSingleton ) )
          throw new MvxException( "Failed to resolve type {0}", poType.FullName );
      }
      lock ( loSingleton )
      {
        if ( loSingleton.Instance == null )
          loSingleton.Instance = IocConstruct( loSingleton.LazyType );
        return ( loSingleton.Instance );
      }
    }

    /// <summary>Builds the type through its first public constructor, resolving every parameter; an optional one that can't be resolved gets its default.</summary>
    public object IocConstruct( Type poType )
    {
      var loConstructor = poType.GetConstructors( BindingFlags.Instance | BindingFlags.Public ).FirstOrDefault();
      if ( loConstructor == null )
        throw new MvxException( "No public constructor for type {0}", poType.FullName );

      var laArguments = loConstructor.GetParameters()
        .Select( p => p.IsOptional && !CanResolve( p.ParameterType ) ? Type.Missing : Resolve( p.ParameterType ) )
        .ToArray();
      try
      {
        return ( loConstructor.Invoke( laArguments ) );
      }
      catch ( TargetInvocationException loEx )
      {
        throw new MvxException( loEx.InnerException, "Failed to construct type {0}", poType.FullName );
      }
    }
  }
}
