/*
 * Kinds of life-event markers, covering meal timing, exercise, sickness, ketones, stress,
 * menstruation and alcohol.
 */
namespace IxraRel.CommonDataModel {
    public enum MyLifeMarkerType {
        PreMeal,
        PostMeal,
        PreBedtime,
        MissedMeal,
        Exercise,
        Sickness,
        SpecialEvent,
        MissedBolus,
        Ketones,
        Stress,
        Menstruation,
        Alcohol
    }
}
