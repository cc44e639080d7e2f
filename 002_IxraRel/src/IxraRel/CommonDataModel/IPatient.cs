/*
 * Patient details for a report: name, birthdate, therapy type, and integer blood glucose targets
 * and hypo/hyper limits.
 */
using System;

namespace IxraRel.CommonDataModel {
    public interface IPatient {
        DateTime Birthdate { get; set; }
        string FamilyName { get; set; }
        string FirstName { get; set; }
        int TargetBgUpper { get; set; }
        int LimitHyper { get; set; }
        int LimitHypo { get; set; }
        int TargetBgLower { get; set; }
        TherapyType TherapyType { get; set; }
    }
}
