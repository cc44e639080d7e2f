// Stand-in for MvvmCross, written from the app's callers: the picture chooser plugin; camera and gallery hand over the newest picture of a folder of the device's storage.
using System;
using System.IO;
using System.Linq;

namespace MvvmCross.Plugins.PictureChooser
{
  public interface IMvxPictureChooserTask
  {
    void TakePicture( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled );
    void ChoosePictureFromLibrary( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled );
  }

  /// <summary>Takes or chooses the newest file of the pictures folder (the platform's setup names it) as it is, without scaling;
  /// reports the request as cancelled, as a device without a picture would, when there is none.</summary>
  public class MvxPictureChooserTask : IMvxPictureChooserTask
  {
    readonly string msFolder;

    public MvxPictureChooserTask( string psFolder = null )
    {
      msFolder = psFolder;
    }

    public void TakePicture( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled )
    {
      Choose( pictureAvailable, assumeCancelled );
    }

    public void ChoosePictureFromLibrary( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled )
    {
      Choose( pictureAvailable, assumeCancelled );
    }

    void Choose( Action<Stream> pictureAvailable, Action assumeCancelled )
    {
      FileInfo loNewest = msFolder != null && Directory.Exists( msFolder ) ? new DirectoryInfo( msFolder ).GetFiles().OrderByDescending( f => f.LastWriteTimeUtc ).FirstOrDefault() : null;
      if ( loNewest == null )
      {
        assumeCancelled();
        return;
      }
      using ( Stream loStream = loNewest.OpenRead() )
        pictureAvailable( loStream );
    }
  }
}
