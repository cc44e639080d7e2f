namespace Valrolin.mylife.Apps.UI.Droid.Helper
{
    public static class cConstants
    {
        /// <summary>
        /// The folder the PDF reports are exported to and shown and shared from (the public downloads folder).
        /// </summary>
        public static readonly string PDF_EXPORT_FOLDER_PATH = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).AbsolutePath;
    }
}
