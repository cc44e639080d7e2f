/*
 * Wraps a culture, chosen by name, for a language picker. The constructor builds a CultureInfo and
 * takes its canonical culture name. An unknown name is logged as a warning and leaves both
 * CultureInfo and Name null. DisplayName shows the native name without a trailing parenthesised
 * part, with the first letter upper-cased. ToString returns DisplayName, and equality compares
 * Name ordinally.
 */
using System;
using System.Globalization;
using Valrolin.mylife.Apps.Services.Logging;
using System.Text.RegularExpressions;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cLocale : IEquatable<cLocale>
    {
        #region construction
        public cLocale(string ptCultureName)
        {
            try 
            {
                var loCulture = new CultureInfo(ptCultureName);
                CultureInfo = loCulture;
                Name = loCulture.TextInfo.CultureName;
            }
            catch (CultureNotFoundException loCeptn)
            {
                cLogger.LogExceptionAsWarning (this, loCeptn);
                CultureInfo = null;
                Name = null;
            }
        }
        #endregion

        public CultureInfo CultureInfo { get; private set; }

        public string Name { get; private set; }

        public string DisplayName
        {
            get
            {
                if (CultureInfo == null) return string.Empty;
                string lsDisplayName = CultureInfo.NativeName;
                // Example: "Deutsch (Schweiz)" matches, and the lang group is "Deutsch". A name
                // with no parentheses fails to match and is kept whole.
                string pattern = @"^(?<lang>.*[^\s])\s*\(.*\)\s*$";
                Regex myRegex = new Regex(pattern);
                Match myMatch = myRegex.Match(lsDisplayName);
                if (myMatch.Success) lsDisplayName = myMatch.Groups["lang"].Value;
                // Only the first character is upper-cased, using the current culture; the rest of
                // the name is left as it is.
                return lsDisplayName.Substring(0, 1).ToUpper() + lsDisplayName.Substring(1);
            }
        }

        public bool Equals(cLocale poOther)
        {
            if (poOther == null) return false;
            // Two locales whose construction failed both have a null Name, so they compare equal.
            return string.CompareOrdinal(Name, poOther.Name) == 0;
        }

        public override bool Equals(Object poOther)
        {
            return Equals(poOther as cLocale);
        }

        /// <summary>
        /// Hashes the CultureInfo object and returns 0 when construction failed.
        /// </summary>
        public override int GetHashCode() { return CultureInfo?.GetHashCode() ?? 0; }

        public override string ToString() { return DisplayName; }
    }
}
