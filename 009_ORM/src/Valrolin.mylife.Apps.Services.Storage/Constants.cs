namespace Valrolin.mylife.Apps.Services.Storage
{
    public static class Constants
    {
        /// <summary>
        /// db patch level the SQL scripts (SQL/*.resx) bring both databases to:
        /// the highest UPDATE_&lt;patch level&gt;_ key
        /// </summary>
        public const int DATABASE_VERSION = 10600;
    }
}
