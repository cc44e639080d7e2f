/*
 * Whether the patient's insulin therapy uses pens or a pump.
 */
namespace IxraRel.CommonDataModel {
    public enum TherapyType {
        Pen,
        Pump
    }
}
