/*
 * Maps correction factor entries for a bolus calculator settings row. Each entry sets one value
 * between a start time and an end time, both stored as tick counts. BolusCalcSettingsId is indexed
 * for lookup.
 */
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientBolusCalcSettingsCorrectionFactor
    {
        public const string TABLE_NAME = "PATIENT.BOLUSCALC.SETTINGS.CORR_FACT";

        public const string COLUMN_BolusCalcSettingsId = "BolusCalcSettingsId";

        [PrimaryKey]
        public int? Id { get; set; }

        [Indexed, Column(COLUMN_BolusCalcSettingsId)]
        public int BolusCalcSettingsId { get; set; }

        public decimal CorrectionFactorValueInMgPerDlPerU { get; set; }

        public long CorrectionFactorStartTimeAsTicks { get; set; }

        public long CorrectionFactorEndTimeAsTicks { get; set; }


    }
}
