/*
 * Splits a line on the given separators and pairs the items as key, value, key, value into a
 * dictionary; an odd trailing item is dropped, empty keys and repeated keys are skipped so the
 * first value wins, and a null or empty line or one with fewer than two items yields null.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Helper
{
    public static class cCsvFormatHelper
    {
        public static Dictionary<string, string> ParseKeyValueLine(string ptLine, char[] pcSeperator)
        {
            if(string.IsNullOrEmpty(ptLine))
            {
                return null;
            }
            string[] laLine = ptLine.Split(pcSeperator);
            int liNumberOfItems = laLine.Length;
            if(liNumberOfItems % 2 > 0)
            {
                liNumberOfItems--;
            }
            if(liNumberOfItems.Equals(0))
            {
                return null;
            }
            Dictionary<string, string> loReturn = new Dictionary<string, string>();
            string tPendingKey = string.Empty;
            // Example with ';': "a;1;b;2;c" gives 5 items, cut to 4, so the result is a=1, b=2.
            for(int liItemIndex = 1; liItemIndex <= liNumberOfItems; liItemIndex++)
            {
                if((liItemIndex %2).Equals(0))
                {
                    if(loReturn.ContainsKey(tPendingKey) || string.IsNullOrEmpty(tPendingKey))
                    {
                        tPendingKey = string.Empty;
                        continue;
                    }
                    loReturn.Add(tPendingKey, laLine[liItemIndex - 1]);
                }
                else
                {
                    tPendingKey = laLine[liItemIndex - 1];
                }
            }
            return loReturn;
        }
    }
}
