/*
 * Maps bolus calculator settings rows indexed by PatientId. Id is a nullable int key without
 * AutoIncrement, and DurationOfInsulinActivityInMinutes may be null.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table("PATIENT.BOLUSCALC.SETTINGS")]
    public class cPatientBolusCalcSettings
    {


        [PrimaryKey]
        public int? Id { get; set; }

        [Indexed]
        public Guid PatientId { get; set; }

        public bool UseSuggestedBolus { get; set; }

        public decimal MinimumBGForCalculationInMgPerDL { get; set; }

        public decimal MaxBolusInU { get; set; }

        public int? DurationOfInsulinActivityInMinutes { get; set; }

    }
}
