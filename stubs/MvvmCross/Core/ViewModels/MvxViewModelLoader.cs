// Stand-in for MvvmCross, written from the app's callers: builds a view model by IoC and runs its Init methods and Start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Core.ViewModels
{
  public interface IMvxViewModelLoader
  {
    IMvxViewModel LoadViewModel( MvxViewModelRequest request, IMvxBundle savedState );
  }

  public class MvxViewModelLoader : IMvxViewModelLoader
  {
    /// <summary>Constructs the view model, calls every public Init (inherited ones too) with the request's values, then Start; saved state is never used by the app.</summary>
    public IMvxViewModel LoadViewModel( MvxViewModelRequest request, IMvxBundle savedState )
    {
      var loViewModel = (IMvxViewModel)Mvx.IocConstruct( request.ViewModelType );
      try
      {
        foreach ( var loInit in request.ViewModelType.GetMethods( BindingFlags.Public | BindingFlags.Instance ).Where( m => m.Name == "Init" ) )
        {
          var laParameters = loInit.GetParameters();
          loInit.Invoke( loViewModel, laParameters.Select( p => GetArgument( p, laParameters.Length, request.ParameterValues ) ).ToArray() );
        }
        loViewModel.Start();
      }
      catch ( Exception loEx )
      {
        throw new MvxException( ( loEx as TargetInvocationException )?.InnerException ?? loEx, "Problem running viewModel lifecycle of type {0}", request.ViewModelType.Name );
      }
      return ( loViewModel );
    }

    /// <summary>A value by parameter name (a missing one gets its default), or for a single complex parameter an object filled by property name.</summary>
    static object GetArgument( ParameterInfo poParameter, int piParameterCount, IDictionary<string, string> paValues )
    {
      string ltValue;
      if ( piParameterCount == 1 && !MvxBundle.IsSimple( poParameter.ParameterType ) )
      {
        var loArgument = Activator.CreateInstance( poParameter.ParameterType );
        foreach ( var loProperty in poParameter.ParameterType.GetProperties().Where( p => p.CanWrite && MvxBundle.IsSimple( p.PropertyType ) ) )
        {
          if ( paValues.TryGetValue( loProperty.Name, out ltValue ) )
            loProperty.SetValue( loArgument, MvxBundle.Parse( ltValue, loProperty.PropertyType ) );
        }
        return ( loArgument );
      }
      if ( paValues.TryGetValue( poParameter.Name, out ltValue ) )
        return ( MvxBundle.Parse( ltValue, poParameter.ParameterType ) );
      return ( poParameter.IsOptional ? Type.Missing : MvxBundle.Parse( null, poParameter.ParameterType ) );
    }
  }
}
