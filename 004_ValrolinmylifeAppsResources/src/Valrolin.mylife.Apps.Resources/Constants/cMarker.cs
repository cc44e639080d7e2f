/*
 * Short string codes for the markers, in the same order as eMarker (PreMeal is P1 here and 0
 * there). The two are not linked in code, so a new marker has to be added to both.
 */
namespace Valrolin.mylife.Apps.Resources.Constants
{
    public static class cMarker
    {
        public const string PRE_MEAL = "P1";
        public const string POST_MEAL = "P2";
        public const string PRE_BEDTIME = "T8";
        public const string MISSED_MEAL = "MM";
        public const string EXERCISE = "EX";
        public const string SICKNESS = "SI";
        public const string SPECIAL_EVENT = "FX";
        public const string MISSED_BOLUS = "BV";
        public const string KETONES = "++";

        public const string STRESS = "S";
        public const string MENSTRUATION = "M";
        public const string ALCOHOL = "AL";
    }
}
