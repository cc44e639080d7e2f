// Stand-in for MvvmCross, written from the app's callers: the start-up the platform's setup derives from.
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PictureChooser;

namespace MvvmCross.Core.Platform
{
  /// <summary>Starts the IoC container, registers the loader, the messenger, the picture chooser and the platform's presenter,
  /// lets the platform register its services (the file store among them), then creates and initializes the app.</summary>
  public abstract class MvxSetup
  {
    public virtual void Initialize()
    {
      MvxSimpleIoCContainer.Initialize();
      Mvx.RegisterSingleton<IMvxViewModelLoader>( new MvxViewModelLoader() );
      Mvx.RegisterSingleton<IMvxMessenger>( new MvxMessengerHub() );
      Mvx.RegisterSingleton<IMvxPictureChooserTask>( new MvxPictureChooserTask() );
      Mvx.RegisterSingleton<IMvxViewPresenter>( CreateViewPresenter() );
      InitializePlatformServices();
      var loApp = CreateApp();
      Mvx.RegisterSingleton<MvxApplication>( loApp );
      loApp.Initialize();
    }

    protected abstract IMvxViewPresenter CreateViewPresenter();

    protected abstract MvxApplication CreateApp();

    protected virtual void InitializePlatformServices()
    {
    }
  }
}
