// Stand-in for MvvmCross (Android part): the Android setup the app's Setup derives from, and the singleton that runs it once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.Binding.Droid.Binders;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.PictureChooser;

namespace MvvmCross.Droid.Platform
{
  /// <summary>Adds to <see cref="MvxSetup"/>: the Android presenter, the top activity, the view-model cache, the file store on the
  /// app's files folder, the picture chooser on the device's Pictures folder, the views of <see cref="ViewAssemblies"/> and, once the app is initialized, the value converters of
  /// <see cref="ValueConverterAssemblies"/> by name. A Setup that overrides InitializePlatformServices calls the base first.</summary>
  public abstract class MvxAndroidSetup : MvxSetup
  {
    protected MvxAndroidSetup( Context applicationContext )
    {
      ApplicationContext = applicationContext;
    }

    public Context ApplicationContext { get; private set; }

    /// <summary>The assemblies with the activities and fragments: the Setup's own.</summary>
    protected virtual IEnumerable<Assembly> ViewAssemblies => new[] { GetType().Assembly };

    /// <summary>The app's assembly and the view assemblies.</summary>
    protected virtual IEnumerable<Assembly> ValueConverterAssemblies => new[] { Mvx.Resolve<MvxApplication>().GetType().Assembly }.Concat( ViewAssemblies );

    public override void Initialize()
    {
      base.Initialize();
      MvxValueConverterRegistry.Fill( ValueConverterAssemblies );
      MvxValueConverterRegistry.AddOrOverwrite( "Visibility", new MvxVisibilityValueConverter( false ) );
      MvxValueConverterRegistry.AddOrOverwrite( "InvertedVisibility", new MvxVisibilityValueConverter( true ) );
    }

    protected override IMvxViewPresenter CreateViewPresenter()
    {
      return ( new MvxAndroidViewPresenter( ApplicationContext ) );
    }

    protected override void InitializePlatformServices()
    {
      foreach ( var loAssembly in ViewAssemblies )
        MvxViewsContainer.AddAssembly( loAssembly );
      Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>( new MvxAndroidCurrentTopActivity() );
      Mvx.RegisterSingleton<IMvxMultipleViewModelCache>( new MvxMultipleViewModelCache() );
      Mvx.RegisterSingleton<IMvxFileStore>( new MvxFileStore( ApplicationContext.FilesDir.Path ) );
      Mvx.RegisterSingleton<IMvxPictureChooserTask>( new MvxPictureChooserTask( Android.OS.Environment.GetExternalStoragePublicDirectory( "Pictures" ).Path ) );
    }
  }

  /// <summary>Runs the app's Setup (the subclass of <see cref="MvxAndroidSetup"/> in the app's assembly) once.</summary>
  public static class MvxAndroidSetupSingleton
  {
    static MvxAndroidSetup moSetup;

    public static MvxAndroidSetup EnsureInitialized( Context poApplicationContext, Assembly poAppAssembly )
    {
      lock ( typeof( MvxAndroidSetupSingleton ) )
      {
        if ( moSetup != null )
          return ( moSetup );
        var loType = poAppAssembly.GetTypes().FirstOrDefault( t => !t.IsAbstract && typeof( MvxAndroidSetup ).IsAssignableFrom( t ) );
        if ( loType == null )
          throw new MvxException( "Could not find a Setup class in {0}", poAppAssembly.FullName );
        var loSetup = (MvxAndroidSetup)Activator.CreateInstance( loType, poApplicationContext );
        loSetup.Initialize();
        return ( moSetup = loSetup );
      }
    }
  }
}
