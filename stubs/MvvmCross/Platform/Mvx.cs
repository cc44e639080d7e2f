// Stand-in for MvvmCross, written from the app's callers: the static entry point to the IoC container.
using System;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Platform
{
  public static class Mvx
  {
    public static T Resolve<T>() where T : class
    {
      return ( (T)MvxSimpleIoCContainer.Instance.Resolve( typeof( T ) ) );
    }

    public static bool TryResolve<T>( out T poResolved ) where T : class
    {
      poResolved = MvxSimpleIoCContainer.Instance.CanResolve( typeof( T ) ) ? Resolve<T>() : null;
      return ( poResolved != null );
    }

    /// <summary>Every registration here is a singleton, so this is <see cref="Resolve{T}"/>.</summary>
    public static T GetSingleton<T>() where T : class
    {
      return ( Resolve<T>() );
    }

    public static void RegisterSingleton<T>( T poInstance ) where T : class
    {
      MvxSimpleIoCContainer.Instance.RegisterSingleton( typeof( T ), poInstance );
    }

    public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : class, TInterface
    {
      MvxSimpleIoCContainer.Instance.RegisterLazySingleton( new[] { typeof( TInterface ) }, typeof( TType ) );
    }

    public static object IocConstruct( Type poType )
    {
      return ( MvxSimpleIoCContainer.Instance.IocConstruct( poType ) );
    }
  }
}
