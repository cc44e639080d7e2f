using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip
{
    /// <summary>
    /// Helper class for GetVersionNumber
    /// </summary>
    public static class cArchiveEntryHelper
    {
        /// <summary>
        /// Get version as a simple integer value
        /// </summary>
        /// <param name="ptVersion"></param>
        /// <returns></returns>
        public static int GetVersionNumber(string ptVersion)
        {
            int liVersion = 0;

            int.TryParse(ptVersion.Replace("_", string.Empty), out liVersion);

            return liVersion;
        }

        /// <summary>
        /// Return GetVersionString as a string value
        /// </summary>
        /// <param name="piVersion"></param>
        /// <returns></returns>
        public static string GetVersionString(int piVersion)
        {
            int liFirstNumber = (piVersion / 10);
            int liSecondNumber = piVersion % 10;

            return string.Format("{0}_{1}", liFirstNumber, liSecondNumber);
        }

        public static string GetTwoDigitsVersion(string ptFourDigitsVersion)
        {
            var loVersionString = ptFourDigitsVersion;
            loVersionString = loVersionString.Replace(".", "_");
            if (loVersionString.Length > 3)
                loVersionString = loVersionString.Substring(0, 3);

            return loVersionString;
        }
    }
}
