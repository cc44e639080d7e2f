/*
 * Maps each eMarker to a short text code and back, and handles comma-separated lists of codes. The
 * two switches hold the same twelve pairs, so changing a code means changing both. Matching is
 * exact and case-sensitive: "p1" is not recognised. SerializeMarkerList joins codes through ToCSV
 * with no spaces, for example "P1,EX". DeserializeMarkerList splits on commas, trims each piece
 * and drops pieces it cannot read. Markers outside the twelve serialize to an empty piece, which
 * disappears on the way back.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public static class cMarkerConverter
    {
        public static bool TryDeserializeMarker(string ptMarker, out eMarker peMarker)
        {
            switch (ptMarker)
            {
                case "P1": peMarker = eMarker.PreMeal; break;
                case "P2": peMarker = eMarker.PostMeal; break;
                case "T8": peMarker = eMarker.PreBedtime; break;
                case "MM": peMarker = eMarker.MissedMeal; break;
                case "EX": peMarker = eMarker.Exercise; break;
                case "SI": peMarker = eMarker.Sickness; break;
                case "FX": peMarker = eMarker.SpecialEvent; break;
                case "BV": peMarker = eMarker.MissedBolus; break;
                case "++": peMarker = eMarker.Ketones; break;
                case "S": peMarker = eMarker.Stress; break;
                case "M": peMarker = eMarker.Menstruation; break;
                case "AL": peMarker = eMarker.Alcohol; break;

                // (eMarker)(-1) is only a placeholder; callers must check the false return before
                // using the value.
                default: peMarker = (eMarker)(-1); return false;
            }

            return true;
        }

        public static string SerializeMarker(this eMarker peMarker)
        {
            switch (peMarker)
            {
                case eMarker.PreMeal: return "P1";
                case eMarker.PostMeal: return "P2";
                case eMarker.PreBedtime: return "T8";
                case eMarker.MissedMeal: return "MM";
                case eMarker.Exercise: return "EX";
                case eMarker.Sickness: return "SI";
                case eMarker.SpecialEvent: return "FX";
                case eMarker.MissedBolus: return "BV";
                case eMarker.Ketones: return "++";
                case eMarker.Stress: return "S";
                case eMarker.Menstruation: return "M";
                case eMarker.Alcohol: return "AL";

                // An empty code for an unmapped value still takes up a slot in a list, so
                // {PreMeal, unmapped} becomes "P1,".
                default: return string.Empty;
            }
        }

        public static string SerializeMarkerList(this IEnumerable<eMarker> peMarkerList)
        {
            // A null marker list gives null, through ToCSV.
            return peMarkerList.ToCSV(SerializeMarker);
        }

        public static List<eMarker> DeserializeMarkerList(string ptMarkerList)
        {
            List<eMarker> loEnums = new List<eMarker>();

            // Null or blank input gives an empty list, never null.
            if (!string.IsNullOrWhiteSpace(ptMarkerList))
            {
                // Trimming lets "P1, EX" parse. Duplicates are kept and order is preserved; " P1,
                // xx ,EX" gives [PreMeal, Exercise].
                ptMarkerList.Split(new char[] { ',' }).ToList().ForEach(loMarker =>
                {
                    eMarker eMarker;
                    if (TryDeserializeMarker(loMarker.Trim(), out eMarker))
                    {
                        loEnums.Add(eMarker);
                    }
                });
            }

            return loEnums;
        }
    }
}
