/*
 * Looks up text by key in the MylifeTranslation resources, and handles a missing key in one of
 * three ways: the indexer returns null, TryGetString returns false, or GetString returns the
 * caller's default.
 */
using System;
using System.Resources;
using System.Text;

namespace Valrolin.mylife.Apps.Resources.AppLanguage
{
    public class cAppLanguage
    {
        public string this[String ptResourceKey]
        {
            get{ return MylifeTranslation.ResourceManager.GetString(ptResourceKey); }
        }

        public bool TryGetString(String ptResourceKey, out String ptText)
        {
            ptText = MylifeTranslation.ResourceManager.GetString(ptResourceKey);
            // ResourceManager.GetString returns null for an unknown key, so a null result is the
            // only sign of failure.
            return (ptText != null);
        }

        public String GetString(String ptResourceKey, String ptDefault)
        {
            String vtReturn = MylifeTranslation.ResourceManager.GetString(ptResourceKey);
            return vtReturn == null ? ptDefault : vtReturn;
        }
    }
}
