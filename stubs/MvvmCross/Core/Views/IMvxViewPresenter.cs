// Stand-in for MvvmCross, written from the app's callers: what the platform registers to show and close views.
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Core.Views
{
  /// <summary>Registered by the platform (its setup, or a test) as a singleton; it runs the request on its UI thread itself.</summary>
  public interface IMvxViewPresenter
  {
    /// <summary>Shows the view for the request's view model, which it loads with <see cref="IMvxViewModelLoader"/>.</summary>
    void Show( MvxViewModelRequest request );

    /// <summary>Closes the view that shows the view model.</summary>
    void Close( IMvxViewModel viewModel );
  }
}
