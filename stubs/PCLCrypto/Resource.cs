// Stand-in for PCLCrypto: the library's resource ids, which the app's generated Resource class sets to its own ids at start.
namespace PCLCrypto
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
