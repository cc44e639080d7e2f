using System;
using System.IO;

using Android.App;
using Android.Graphics;

namespace Valrolin.mylife.Apps.UI.Droid.Helper
{
    /// <summary>
    /// Loads the app's pictures: the avatars and tutorial pictures of the assets and the pictures in the file system.
    /// </summary>
    public class cImageFromFileSystem
    {
        private const string ASSETS_PREFIX = "Assets/";

        /// <summary>
        /// Gets the picture of a path: an asset ("Assets/Avatars/default.png") or a file; null if there is none.
        /// </summary>
        public Bitmap GetImage(string ptPath)
        {
            if (string.IsNullOrEmpty(ptPath))
                return null;

            if (ptPath.StartsWith(ASSETS_PREFIX))
                return GetBitmapFromAssets(ptPath.Substring(ASSETS_PREFIX.Length));

            if (!File.Exists(ptPath))
                return null;

            byte[] laBytes = File.ReadAllBytes(ptPath);
            return BitmapFactory.DecodeByteArray(laBytes, 0, laBytes.Length);
        }

        /// <summary>
        /// Gets the picture of an asset path ("Common/Tutorial/Walkthrough0_intro.gif"); null if there is none.
        /// </summary>
        public Bitmap GetBitmapFromAssets(string ptAssetPath)
        {
            try
            {
                using (Stream loStream = Application.Context.Assets.Open(ptAssetPath))
                using (MemoryStream loBytes = new MemoryStream())
                {
                    loStream.CopyTo(loBytes);
                    byte[] laBytes = loBytes.ToArray();
                    return BitmapFactory.DecodeByteArray(laBytes, 0, laBytes.Length);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
