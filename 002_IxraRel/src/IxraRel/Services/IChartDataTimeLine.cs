/*
 * Holds one day's data for a timeline chart: readings of each kind, daily sums and the BG average,
 * plus patient, settings and Date. Raw collections and sums are read-only here. Printable values,
 * notes, markers and drawing flags are settable, so they can be filled in after construction.
 */
using IxraRel.CommonDataModel;
using System;
using System.Collections.Generic;

namespace IxraRel.Services {
    public interface IChartDataTimeLine {
        IEnumerable<BasalrateValue> Basal { get; }
        IEnumerable<BasalValue> PenBasalValues { get; }
        decimal BasalSum { get; }
        decimal BgAverage { get; }
        IEnumerable<BgValue> BgValues { get; }
        IEnumerable<BolusValue> Bolus { get; }
        decimal BolusSum { get; }
        IEnumerable<CarbValue> Carbs { get; }
        int CarbSum { get; }
        IEnumerable<ExerciseDurationValue> Exercise { get; }
        int ExerciseSum { get; }
        IPatient Patient { get; }
        IStatisticsConfiguration Configuration { get; }
        DateTime Date { get; }

        ValueDataBg PrintableBgValues { get; set; }
        ValueData<decimal> PrintableBolusValues { get; set; }
        ValueData<decimal> PrintableCarbValues { get; set; }
        ValueData<decimal> PrintableExerciseValues { get; set; }
        ValueData<decimal> PrintablePenBasalValues { get; set; }
        ValueData<BasalrateValue> PrintablePumpBasalValues { get; set; }
        /// <summary>
        /// Notes are keyed by int; markers are keyed by string, with each key mapping to a set of
        /// image data.
        /// </summary>
        Dictionary<int, string> NotesToBePrinted { get; set; }
        Dictionary<string, ISet<MyLifeImageData>> MarkersToBePrinted { get; set; }

        IEnumerable<string> Notes { get; set; }
        bool DrawGrid { get; set; }
        bool DrawNotesArea { get; set; }
        bool DrawMarkerArea { get; set; }
    }
}
