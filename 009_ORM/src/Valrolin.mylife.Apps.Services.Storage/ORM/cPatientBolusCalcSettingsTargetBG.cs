/*
 * Maps target blood glucose entries for a bolus calculator settings row. Each entry has a target
 * and a correction threshold in mg/dL between a start and an end kept as tick counts, with
 * BolusCalcSettingsId indexed.
 */
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientBolusCalcSettingsTargetBG
    {
        public const string TABLE_NAME = "PATIENT.BOLUSCALC.SETTINGS.TARGETBG";

        public const string COLUMN_BolusCalcSettingsId = "BolusCalcSettingsId";

        [PrimaryKey]
        public int? Id { get; set; }

        [Indexed, Column(COLUMN_BolusCalcSettingsId)]
        public int BolusCalcSettingsId { get; set; }

        public decimal TargetBGValueInMgPerDl { get; set; }

        public decimal TargetBGCorrectionThresholdInMgPerDl { get; set; }

        public long TargetBGStartTimeAsTicks { get; set; }

        public long TargetBGEndTimeAsTicks { get; set; }


    }
}
