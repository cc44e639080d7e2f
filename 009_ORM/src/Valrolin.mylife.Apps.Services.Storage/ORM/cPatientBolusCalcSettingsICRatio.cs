/*
 * Maps insulin-to-carb ratio entries for a bolus calculator settings row. Each entry sets one gram
 * value between a start and an end stored as tick counts, with BolusCalcSettingsId indexed.
 */
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientBolusCalcSettingsICRatio
    {
        public const string TABLE_NAME = "PATIENT.BOLUSCALC.SETTINGS.ICRATIO";

        public const string COLUMN_BolusCalcSettingsId = "BolusCalcSettingsId";

        [PrimaryKey]
        public int? Id { get; set; }


        [Indexed, Column(COLUMN_BolusCalcSettingsId)]
        public int BolusCalcSettingsId { get; set; }

        public decimal ICRatioValueInGCarbs { get; set; }

        public long ICRatioStartTimeAsTicks { get; set; }

        public long ICRatioEndTimeAsTicks { get; set; }


    }
}
