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
                case "P1": peMarker = eMarker.PreMeal1Marker; break;
                case "P2": peMarker = eMarker.PreMeal2Marker; break;
                case "T8": peMarker = eMarker.PreMealMarker; break;
                case "MM": peMarker = eMarker.AfterMealMarker; break;
                case "EX": peMarker = eMarker.ExerciseMarker; break;
                case "SI": peMarker = eMarker.ShortIllnessMarker; break;
                case "FX": peMarker = eMarker.MajorIllnessMarker; break;
                case "BV": peMarker = eMarker.BloodDisorderMarker; break;
                case "++": peMarker = eMarker.ExtendedReliefMarker; break;
                case "S": peMarker = eMarker.SevereReliefMarker; break;
                case "M": peMarker = eMarker.MildReliefMarker; break;
                case "AL": peMarker = eMarker.ResetMarker; break;

                default: peMarker = (eMarker)(-1); return false;
            }

            return true;
        }

        public static string SerializeMarker(this eMarker peMarker)
        {
            switch (peMarker)
            {
                case eMarker.PreMeal1Marker: return "P1";
                case eMarker.PreMeal2Marker: return "P2";
                case eMarker.PreMealMarker: return "T8";
                case eMarker.AfterMealMarker: return "MM";
                case eMarker.ExerciseMarker: return "EX";
                case eMarker.ShortIllnessMarker: return "SI";
                case eMarker.MajorIllnessMarker: return "FX";
                case eMarker.BloodDisorderMarker: return "BV";
                case eMarker.ExtendedReliefMarker: return "++";
                case eMarker.SevereReliefMarker: return "S";
                case eMarker.MildReliefMarker: return "M";
                case eMarker.ResetMarker: return "AL";

                default: return string.Empty;
            }
        }

        public static string SerializeMarkerList(this IEnumerable<eMarker> peMarkerList)
        {
            return peMarkerList.ToCSV(SerializeMarker);
        }

        public static List<eMarker> DeserializeMarkerList(string ptMarkerList)
        {
            List<eMarker> loEnums = new List<eMarker>();

            if (!string.IsNullOrWhiteSpace(ptMarkerList))
            {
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
