// Stand-in for MvvmCross, written from the app's callers: navigation requests, handed to the presenter the platform registered.
using System;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace MvvmCross.Core.ViewModels
{
  public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
  {
    protected bool ShowViewModel<TViewModel>( IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null ) where TViewModel : IMvxViewModel
    {
      return ( ShowViewModel( typeof( TViewModel ), parameterBundle, presentationBundle ) );
    }

    /// <summary>The object's public properties become the values for the view model's Init methods.</summary>
    protected bool ShowViewModel<TViewModel>( object parameterValuesObject, IMvxBundle presentationBundle = null ) where TViewModel : IMvxViewModel
    {
      return ( ShowViewModel( typeof( TViewModel ), MvxBundle.FromObject( parameterValuesObject ), presentationBundle ) );
    }

    protected bool ShowViewModel( Type viewModelType, object parameterValuesObject, IMvxBundle presentationBundle = null )
    {
      return ( ShowViewModel( viewModelType, MvxBundle.FromObject( parameterValuesObject ), presentationBundle ) );
    }

    /// <summary>
    /// Unlike MvvmCross, which sends the request through the view dispatcher and returns false when
    /// there is none, this stub hands it straight to the registered presenter and always returns
    /// true.
    /// </summary>
    protected bool ShowViewModel( Type viewModelType, IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null )
    {
      Mvx.Resolve<IMvxViewPresenter>().Show( new MvxViewModelRequest( viewModelType, parameterBundle, presentationBundle, MvxRequestedBy.UserAction ) );
      return ( true );
    }

    protected bool Close( IMvxViewModel viewModel )
    {
      Mvx.Resolve<IMvxViewPresenter>().Close( viewModel );
      return ( true );
    }
  }
}
