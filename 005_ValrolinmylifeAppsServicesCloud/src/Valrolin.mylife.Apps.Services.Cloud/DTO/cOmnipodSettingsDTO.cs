/*
 * Holds a pump's settings: three lists of time-dependent entries plus scalar options. All of these
 * are serialized as data members. Every scalar is nullable, so it can be absent instead of being
 * forced to zero or false. ObjectsAreEqual compares each list through its entry type's own list
 * comparison and each scalar through the base ObjectsAreEqual overloads. The checks are joined
 * with &&, so the first mismatch ends the check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
    public class cOmnipodSettingsDTO : cDataTransferObjectBase {
        /// <summary>
        /// Any of the three lists may be null. ObjectsAreEqual does not check for null itself; it
        /// passes the lists straight to the entry types' helpers.
        /// </summary>
        [DataMember(Name = "CorrectionFactorEntries")]
        public List<cRatioDependingOnTimeDTO> CorrectionFactorEntries {
            get;
            set;
        }
        [DataMember(Name = "TargetAndCorrectionAboveEntries")]
        public List<cTargetAndCorrectionAboveEntryDTO> TargetAndCorrectionAboveEntries {
            get;
            set;
        }
        [DataMember(Name = "ICRatioEntries")]
        public List<cICRatioEntryDTO> ICRatioEntries {
            get;
            set;
        }
        [DataMember(Name = "MaximumBasalRate")]
        public decimal? MaximumBasalRate {
            get;
            set;
        }
        /// <summary>
        /// Kept as a nullable int code rather than an enum, so any integer survives serialization
        /// and comparison unchanged.
        /// </summary>
        [DataMember(Name = "TempBasalType")]
        public int? TempBasalType {
            get;
            set;
        }
        [DataMember(Name = "BolusIncStep")]
        public decimal? BolusIncStep {
            get;
            set;
        }
        [DataMember(Name = "MaximumBolus")]
        public decimal? MaximumBolus {
            get;
            set;
        }
        [DataMember(Name = "ExtendedBolusType")]
        public int? ExtendedBolusType {
            get;
            set;
        }
        [DataMember(Name = "BolusCalculator")]
        public bool? BolusCalculator {
            get;
            set;
        }
        [DataMember(Name = "MinBGForCalculation")]
        public decimal? MinBGForCalculation {
            get;
            set;
        }
        [DataMember(Name = "ReverseCorrection")]
        public bool? ReverseCorrection {
            get;
            set;
        }
        [DataMember(Name = "DurationOfInsulinAction")]
        public decimal? DurationOfInsulinAction {
            get;
            set;
        }
        [DataMember(Name = "BGReminders")]
        public bool? BGReminders {
            get;
            set;
        }
        /// <summary>
        /// Byte-sized, so a set value lies in 0 to 255.
        /// </summary>
        [DataMember(Name = "ExpireAlert")]
        public byte? ExpireAlert {
            get;
            set;
        }
        [DataMember(Name = "LowReservoir")]
        public decimal? LowReservoir {
            get;
            set;
        }
        [DataMember(Name = "AutoOff")]
        public byte? AutoOff {
            get;
            set;
        }
        [DataMember(Name = "BolusReminders")]
        public bool? BolusReminders {
            get;
            set;
        }
        [DataMember(Name = "ProgramReminders")]
        public bool? ProgramReminders {
            get;
            set;
        }
        [DataMember(Name = "ConfidenceReminders")]
        public bool? ConfidenceReminders {
            get;
            set;
        }
        [DataMember(Name = "BGSound")]
        public bool? BGSound {
            get;
            set;
        }
        /// <summary>
        /// Nothing here checks that BGGoalLow is at most BGGoalUp; both are stored and compared
        /// exactly as given.
        /// </summary>
        [DataMember(Name = "BGGoalLow")]
        public decimal? BGGoalLow {
            get;
            set;
        }
        [DataMember(Name = "BGGoalUp")]
        public decimal? BGGoalUp {
            get;
            set;
        }
        /// <summary>
        /// Because of new, this method is chosen only when called through cOmnipodSettingsDTO. A
        /// call through cDataTransferObjectBase reaches the base method.
        /// </summary>
        public static new bool ObjectsAreEqual(cOmnipodSettingsDTO poSettings1, cOmnipodSettingsDTO poSettings2) {
            // Same reference, including both null, is equal.
            if (Object.ReferenceEquals(poSettings1, poSettings2)) {
                return true;
            }
            // Exactly one null is unequal, so the member reads below never run on null.
            if ((Object.ReferenceEquals(poSettings1, null)) || (Object.ReferenceEquals(poSettings2, null))) {
                return false;
            }
            // Each scalar pair resolves to a base nullable overload, so null handling is the same
            // for every setting. A new setting must be added to this chain as well, or two objects
            // that differ only in it compare equal.
            return (
                    cRatioDependingOnTimeDTO.ObjectsAreEqual(poSettings1.CorrectionFactorEntries, poSettings2.CorrectionFactorEntries) &&
                    cTargetAndCorrectionAboveEntryDTO.ObjectsAreEqual(poSettings1.TargetAndCorrectionAboveEntries, poSettings2.TargetAndCorrectionAboveEntries) &&
                    cICRatioEntryDTO.ObjectsAreEqual(poSettings1.ICRatioEntries, poSettings2.ICRatioEntries) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.MaximumBasalRate, poSettings2.MaximumBasalRate) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.TempBasalType, poSettings2.TempBasalType) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BolusIncStep, poSettings2.BolusIncStep) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.MaximumBolus, poSettings2.MaximumBolus) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.ExtendedBolusType, poSettings2.ExtendedBolusType) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BolusCalculator, poSettings2.BolusCalculator) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.MinBGForCalculation, poSettings2.MinBGForCalculation) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.ReverseCorrection, poSettings2.ReverseCorrection) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.DurationOfInsulinAction, poSettings2.DurationOfInsulinAction) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BGReminders, poSettings2.BGReminders) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.ExpireAlert, poSettings2.ExpireAlert) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.LowReservoir, poSettings2.LowReservoir) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.AutoOff, poSettings2.AutoOff) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BolusReminders, poSettings2.BolusReminders) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.ProgramReminders, poSettings2.ProgramReminders) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.ConfidenceReminders, poSettings2.ConfidenceReminders) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BGSound, poSettings2.BGSound) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BGGoalLow, poSettings2.BGGoalLow) &&
                    cDataTransferObjectBase.ObjectsAreEqual(poSettings1.BGGoalUp, poSettings2.BGGoalUp)
                );
        }
    }
}
