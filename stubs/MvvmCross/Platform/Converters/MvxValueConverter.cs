// Stand-in for MvvmCross, written from the app's callers: value converters, typed and untyped.
using System;
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
  public static class MvxBindingConstant
  {
    /// <summary>What a converter gives when it can't convert.</summary>
    public static readonly object UnsetValue = new object();
  }

  public interface IMvxValueConverter
  {
    object Convert( object value, Type targetType, object parameter, CultureInfo culture );
    object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture );
  }

  public abstract class MvxValueConverter : IMvxValueConverter
  {
    public virtual object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( MvxBindingConstant.UnsetValue );
    }

    public virtual object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( MvxBindingConstant.UnsetValue );
    }
  }

  /// <summary>The untyped methods cast and hand on to the typed ones; a value that fails gives <see cref="MvxBindingConstant.UnsetValue"/>.</summary>
  public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      try
      {
        return ( Convert( (TFrom)value, targetType, parameter, culture ) );
      }
      catch ( Exception )
      {
        return ( MvxBindingConstant.UnsetValue );
      }
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      try
      {
        return ( ConvertBack( (TTo)value, targetType, parameter, culture ) );
      }
      catch ( Exception )
      {
        return ( MvxBindingConstant.UnsetValue );
      }
    }

    protected virtual TTo Convert( TFrom value, Type targetType, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }

    protected virtual TFrom ConvertBack( TTo value, Type targetType, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
