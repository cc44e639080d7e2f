// Stand-in for MvvmCross, written from the app's callers: the picture chooser plugin; this machine has no camera or gallery, so no picture is ever taken.
using System;
using System.IO;

namespace MvvmCross.Plugins.PictureChooser
{
  public interface IMvxPictureChooserTask
  {
    void TakePicture( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled );
    void ChoosePictureFromLibrary( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled );
  }

  /// <summary>Reports each request as cancelled, as a device without a picture would.</summary>
  public class MvxPictureChooserTask : IMvxPictureChooserTask
  {
    public void TakePicture( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled )
    {
      assumeCancelled();
    }

    public void ChoosePictureFromLibrary( int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled )
    {
      assumeCancelled();
    }
  }
}
