// Stand-in for MvvmCross, written from the app's callers: property change notification for view models and models.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace MvvmCross.Core.ViewModels
{
  public enum MvxInpcInterceptionResult
  {
    NotIntercepted,
    RaisePropertyChanged,
    DoNotRaisePropertyChanged
  }

  /// <summary>Raises <see cref="PropertyChanged"/> on the calling thread; a platform binding that needs its UI thread marshals itself.</summary>
  public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public void RaisePropertyChanged<T>( Expression<Func<T>> property )
    {
      RaisePropertyChanged( ( (MemberExpression)property.Body ).Member.Name );
    }

    public void RaisePropertyChanged( [CallerMemberName] string whichProperty = "" )
    {
      RaisePropertyChanged( new PropertyChangedEventArgs( whichProperty ) );
    }

    /// <summary>Raised with an empty name: every property changed.</summary>
    public virtual void RaiseAllPropertiesChanged()
    {
      RaisePropertyChanged( new PropertyChangedEventArgs( string.Empty ) );
    }

    public virtual void RaisePropertyChanged( PropertyChangedEventArgs changedArgs )
    {
      if ( InterceptRaisePropertyChanged( changedArgs ) == MvxInpcInterceptionResult.DoNotRaisePropertyChanged )
        return;
      PropertyChanged?.Invoke( this, changedArgs );
    }

    protected virtual MvxInpcInterceptionResult InterceptRaisePropertyChanged( PropertyChangedEventArgs changedArgs )
    {
      return ( MvxInpcInterceptionResult.NotIntercepted );
    }

    /// <summary>Sets the field and raises the change if the value differs.</summary>
    protected virtual bool SetProperty<T>( ref T storage, T value, [CallerMemberName] string propertyName = null )
    {
      if ( EqualityComparer<T>.Default.Equals( storage, value ) )
        return ( false );
      storage = value;
      RaisePropertyChanged( propertyName );
      return ( true );
    }
  }
}
