/*
 * Mutable record of a patient's name, birthdate, therapy type, blood glucose targets and hypo and
 * hyper limits, read and written freely by callers.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class Patient : IPatient
    {
        public DateTime Birthdate { get; set; }
        public string FamilyName { get; set; }
        public string FirstName { get; set; }
        public int TargetBgUpper { get; set; }
        public int LimitHyper { get; set; }
        public int LimitHypo { get; set; }
        public int TargetBgLower { get; set; }
        public TherapyType TherapyType { get; set; }
    }
}
