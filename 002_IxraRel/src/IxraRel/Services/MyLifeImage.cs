/*
 * Keys for images the resource service returns: the logo, timeline row labels with separate basal
 * and pen basal labels, and event marker icons.
 */
namespace IxraRel.Services {
    public enum MyLifeImage {
        Logo,
        TimelineBgLabel,
        TimelineBolusLabel,
        TimelineCarbsLabel,
        TimelineExerciseLabel,
        TimelineMarkerLabel,
        TimelineNotesLabel,
        TimelineBasalLabel,
        TimelineBasalPenLabel,
        /// <summary>
        /// Marker icons cover the same twelve events as MyLifeMarkerType, but in a different order,
        /// so converting between the enums by numeric value would pick the wrong icon.
        /// </summary>
        MarkerPostMeal,
        MarkerMissedMeal,
        MarkerPreBedtime,
        MarkerExercise,
        MarkerSickness,
        MarkerSpecialEvent,
        MarkerMissedBolus,
        MarkerKetones,
        MarkerStress,
        MarkerMenstruation,
        MarkerAlcohol,
        MarkerPremeal
    }
}
