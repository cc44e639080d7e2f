/*
 * Turns a stored patient profile into seven named daily time ranges, from night through after
 * dinner. Each range is a cTimeslot built from the stored from/to pair. The setters are private,
 * so only the constructors fill the ranges.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.Patient
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;
    using ORMPatientProfile = Valrolin.mylife.Apps.Services.Storage.ORM.cPatientProfile;

    public class cPatientProfile
    {
        /// <summary>
        /// cTimeslot reads each from and to value as a tick count, so 36000000000 becomes 01:00. A
        /// to value of zero makes the range open-ended under cTimeslot.IsMatch.
        /// </summary>
        public cPatientProfile(ORMPatientProfile poPatientProfile)
        {
            this.NightTimeRange = new cTimeslot(poPatientProfile.NightTimeRangeFrom, poPatientProfile.NightTimeRangeTo);
            this.BeforeBreakfastTimeRange = new cTimeslot(poPatientProfile.BeforeBreakfastTimeRangeFrom, poPatientProfile.BeforeBreakfastTimeRangeTo);
            this.AfterBreakfastTimeRange = new cTimeslot(poPatientProfile.AfterBreakfastTimeRangeFrom, poPatientProfile.AfterBreakfastTimeRangeTo);
            this.BeforeLunchTimeRange = new cTimeslot(poPatientProfile.BeforeLunchTimeRangeFrom, poPatientProfile.BeforeLunchTimeRangeTo);
            this.AfterLunchTimeRange = new cTimeslot(poPatientProfile.AfterLunchTimeRangeFrom, poPatientProfile.AfterLunchTimeRangeTo);
            this.BeforeDinnerTimeRange = new cTimeslot(poPatientProfile.BeforeDinnerTimeRangeFrom, poPatientProfile.BeforeDinnerTimeRangeTo);
            this.AfterDinnerTimeRange = new cTimeslot(poPatientProfile.AfterDinnerTimeRangeFrom, poPatientProfile.AfterDinnerTimeRangeTo);
        }

        /// <summary>
        /// Does not store the id and sets no range, so all seven properties stay null and callers
        /// must check them before calling IsMatch.
        /// </summary>
        public cPatientProfile(Guid poPatientId)
        {
        }

        public cTimeslot AfterBreakfastTimeRange { get; private set; }
        public cTimeslot AfterDinnerTimeRange { get; private set; }
        public cTimeslot AfterLunchTimeRange { get; private set; }
        public cTimeslot BeforeBreakfastTimeRange { get; private set; }
        public cTimeslot BeforeDinnerTimeRange { get; private set; }
        public cTimeslot BeforeLunchTimeRange { get; private set; }
        public cTimeslot NightTimeRange { get; private set; }
    }
}
