// Stand-in for MvvmCross, written from the app's callers: the app object, which registers its services and its start.
using System;
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.ViewModels
{
  public interface IMvxAppStart
  {
    void Start( object hint = null );
  }

  public abstract class MvxApplication
  {
    public virtual void Initialize()
    {
    }

    /// <summary>The creatable types of the app's own assembly.</summary>
    protected IEnumerable<Type> CreatableTypes()
    {
      return ( GetType().Assembly.CreatableTypes() );
    }

    /// <summary>The platform starts the app with Mvx.Resolve&lt;IMvxAppStart&gt;().Start().</summary>
    protected void RegisterAppStart( IMvxAppStart appStart )
    {
      Mvx.RegisterSingleton<IMvxAppStart>( appStart );
    }
  }
}
