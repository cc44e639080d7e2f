/*
 * Supplies storage paths: the public Downloads folder for database backups, and the personal
 * folder.
 */
using Android.OS;
using System;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    public class cPathService : iPathService
    {
        public string GetPathForDatabaseBackup()
        {
            var path = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            return path;
        }
        public string GetPersonalFolder()
        {
            // With Xamarin on Android, SpecialFolder.Personal maps to the app's private files
            // directory.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
    }
}
