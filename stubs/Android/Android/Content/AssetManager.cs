// Stand-in for the Android host: the app's assets (files under Assets/ beside the app) and the context that hands them out.
using System.IO;
using System.Linq;

namespace Android.Content
{
    public partial class Context
    {
        // the app's assets (avatars, tutorial pictures): cImageFromFileSystem, cUIResourceService.GetAvatarsFromAssets
        public virtual Android.Content.Res.AssetManager Assets => new Android.Content.Res.AssetManager();
    }
}

namespace Android.Content.Res
{
    // the app's assets: the files under Assets/ beside the app
    public partial class AssetManager : Java.Lang.Object
    {
        static string Root => Path.Combine(System.AppContext.BaseDirectory, "Assets");

        // the file names in an asset folder
        public string[] List(string path)
        {
            string lsFolder = Path.Combine(Root, path);
            return Directory.Exists(lsFolder) ? Directory.GetFiles(lsFolder).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
        }

        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(Root, fileName));
        }
    }
}
