using System;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core
{
    /// <summary>
    /// Interface for Timerange Entities.
    /// <para>
    /// eg for validation of Basal and profile
    /// </para>
    /// </summary>
    public interface iTimeslotValidateable
    {
        // the id from the entity
        Guid Id { get; set; }

        // creates a new timeslot with the new EndTime.
        iTimeslotValidateable GetCloneNewEndTime(DateTime pdtEndTime, bool pbNewGuid);

        // creates a new timeslot with the new StartTime.
        iTimeslotValidateable GetCloneNewStartTime(DateTime pdtStartTime, bool pbNewGuid);

        // creates a new timeslot with the new StartTime and EndTime.
        iTimeslotValidateable GetCloneNewStartAndEndTime(DateTime pdtStartTime, DateTime pdtEndTime, bool pbNewGuid);

        // value for the range
        decimal Value { get; set; }

        // from time
        cTimeModel From { get; set; }

        // to time
        cTimeModel To { get; set; }

        // string formatted timespan (duration)
        string FormattedTimeSpan { get; }

        // string formatted value
        string ValueFormatted { get; }

        // is range valid?
        bool Valid { get; }
    }
}
