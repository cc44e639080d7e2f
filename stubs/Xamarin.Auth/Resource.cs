// Stand-in for Xamarin.Auth: the library's resource ids, which the app's generated Resource class sets to its own ids at start.
namespace Xamarin.Auth
{
    public partial class Resource
    {
        public partial class Animation
        {
            public static int slide_in_right;
            public static int slide_out_left;
        }

        public partial class Drawable
        {
            public static int ic_arrow_back;
        }

        public partial class Id
        {
            public static int webview;
        }

        public partial class Layout
        {
            public static int activity_webview;
        }

        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
            public static int library_name;
            public static int title_activity_webview;
        }
    }
}
