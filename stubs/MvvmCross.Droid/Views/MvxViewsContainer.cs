// Stand-in for MvvmCross (Android part): finds the view for a view model, and carries a view-model request in an Intent or a Bundle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Droid.Views
{
  /// <summary>A view belongs to the concrete type of its first public ViewModel property; else cXxxView shows cXxxViewModel.</summary>
  public static class MvxViewsContainer
  {
    static readonly Dictionary<Type, Type> moViews = new Dictionary<Type, Type>();
    static readonly List<Type> maViewTypes = new List<Type>();

    public static void AddAssembly( Assembly poAssembly )
    {
      foreach ( var loType in poAssembly.GetTypes().Where( t => !t.IsAbstract && !t.IsGenericTypeDefinition
                 && ( typeof( Android.App.Activity ).IsAssignableFrom( t ) || typeof( Android.Support.V4.App.Fragment ).IsAssignableFrom( t ) ) ) )
      {
        maViewTypes.Add( loType );
        var loViewModelType = ViewModelTypeOf( loType );
        if ( loViewModelType != null && !moViews.ContainsKey( loViewModelType ) )
          moViews[loViewModelType] = loType;
      }
    }

    public static Type ViewModelTypeOf( Type poViewType )
    {
      return ( poViewType.GetProperties().Where( p => p.Name == "ViewModel" && p.PropertyType.IsClass && !p.PropertyType.IsAbstract
                                                    && typeof( IMvxViewModel ).IsAssignableFrom( p.PropertyType ) )
                         .Select( p => p.PropertyType ).FirstOrDefault() );
    }

    public static Type GetViewType( Type poViewModelType )
    {
      if ( moViews.TryGetValue( poViewModelType, out var loViewType ) )
        return ( loViewType );
      loViewType = maViewTypes.FirstOrDefault( t => string.Equals( t.Name + "Model", poViewModelType.Name, StringComparison.OrdinalIgnoreCase ) );
      if ( loViewType == null )
        throw new MvxException( "View not found for {0}", poViewModelType.FullName );
      return ( moViews[poViewModelType] = loViewType );
    }

    public static IEnumerable<Type> ViewTypes => maViewTypes;
  }

  /// <summary>The request as a JSON string (the view model's type name and its values), as MvvmCross puts it in an Intent extra.</summary>
  public static class MvxViewModelRequestSerializer
  {
    public const string ExtraName = "MvxLaunchData";

    class cData
    {
      public string Type { get; set; }
      public IDictionary<string, string> Parameters { get; set; }
      public IDictionary<string, string> Presentation { get; set; }
    }

    public static string Serialize( MvxViewModelRequest poRequest )
    {
      return ( JsonSerializer.Serialize( new cData { Type = poRequest.ViewModelType.AssemblyQualifiedName, Parameters = poRequest.ParameterValues, Presentation = poRequest.PresentationValues } ) );
    }

    public static MvxViewModelRequest Deserialize( string ptText )
    {
      var loData = JsonSerializer.Deserialize<cData>( ptText );
      return ( new MvxViewModelRequest( Type.GetType( loData.Type, true ), new MvxBundle( loData.Parameters ), new MvxBundle( loData.Presentation ), MvxRequestedBy.UserAction ) );
    }

    /// <summary>Loads the view model of the serialized request, or (without one) of the view's own view-model type.</summary>
    public static IMvxViewModel Load( string ptText, Type poViewType )
    {
      var loType = ptText == null ? MvxViewsContainer.ViewModelTypeOf( poViewType ) : null;
      if ( ptText == null && loType == null )
        return ( null );
      var loRequest = ptText != null ? Deserialize( ptText ) : new MvxViewModelRequest( loType, null, null, MvxRequestedBy.UserAction );
      return ( Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel( loRequest, null ) );
    }
  }

  public interface IMvxMultipleViewModelCache
  {
    void Cache( IMvxViewModel toCache, string viewModelTag = "singleInstanceCache" );
    IMvxViewModel GetAndClear( Type viewModelType, string viewModelTag = "singleInstanceCache" );
  }

  /// <summary>View models kept for a fragment that is (re)created later, by type and tag.</summary>
  public class MvxMultipleViewModelCache : IMvxMultipleViewModelCache
  {
    readonly Dictionary<(Type, string), IMvxViewModel> moCache = new Dictionary<(Type, string), IMvxViewModel>();

    public void Cache( IMvxViewModel toCache, string viewModelTag = "singleInstanceCache" )
    {
      moCache[(toCache.GetType(), viewModelTag)] = toCache;
    }

    public IMvxViewModel GetAndClear( Type viewModelType, string viewModelTag = "singleInstanceCache" )
    {
      if ( viewModelType == null || !moCache.TryGetValue( (viewModelType, viewModelTag), out var loViewModel ) )
        return ( null );
      moCache.Remove( (viewModelType, viewModelTag) );
      return ( loViewModel );
    }
  }
}
