// Stand-in for MvvmCross, written from the app's callers: string values handed between view models, and their conversion.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MvvmCross.Core.ViewModels
{
  public interface IMvxBundle
  {
    IDictionary<string, string> Data { get; }
  }

  public class MvxBundle : IMvxBundle
  {
    public MvxBundle( IDictionary<string, string> data = null )
    {
      Data = data ?? new Dictionary<string, string>();
    }

    public IDictionary<string, string> Data { get; private set; }

    /// <summary>The public properties of a simple type, by name, as invariant strings (anonymous objects included).</summary>
    public static MvxBundle FromObject( object poValues )
    {
      var loData = new Dictionary<string, string>();
      if ( poValues != null )
      {
        foreach ( var loProperty in poValues.GetType().GetProperties().Where( p => p.CanRead && IsSimple( p.PropertyType ) ) )
        {
          var loValue = loProperty.GetValue( poValues );
          loData[loProperty.Name] = loValue is IFormattable loFormattable ? loFormattable.ToString( loValue is DateTime ? "o" : null, CultureInfo.InvariantCulture ) : loValue?.ToString();
        }
      }
      return ( new MvxBundle( loData ) );
    }

    public static bool IsSimple( Type poType )
    {
      poType = Nullable.GetUnderlyingType( poType ) ?? poType;
      return ( poType.IsPrimitive || poType.IsEnum || poType == typeof( string ) || poType == typeof( decimal ) || poType == typeof( Guid ) || poType == typeof( DateTime ) );
    }

    /// <summary>Reads a value written by <see cref="FromObject"/> as the given simple type; a missing value gives null or the type's default.</summary>
    public static object Parse( string ptValue, Type poType )
    {
      var loType = Nullable.GetUnderlyingType( poType ) ?? poType;
      if ( ptValue == null || ( ptValue.Length == 0 && loType != typeof( string ) ) )
        return ( loType == poType && poType.IsValueType ? Activator.CreateInstance( poType ) : null );
      if ( loType.IsEnum )
        return ( Enum.Parse( loType, ptValue ) );
      if ( loType == typeof( Guid ) )
        return ( Guid.Parse( ptValue ) );
      if ( loType == typeof( DateTime ) )
        return ( DateTime.Parse( ptValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind ) );
      return ( System.Convert.ChangeType( ptValue, loType, CultureInfo.InvariantCulture ) );
    }
  }
}
