/*
 * Maps rows linking a patient to a profile, with both ids indexed and a flag recording whether
 * setup finished for that pair.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table("PATIENT_PROFILE_MAPPING")]
    public class cPatientProfileMapping
    {
        [PrimaryKey]
        public Guid Id { get; set; }

        [Indexed]
        public Guid PatientId { get; set; }

        [Indexed]
        public Guid ProfileId { get; set; }

        public bool SetupWizardCompleted { get; set; }

    }

}
