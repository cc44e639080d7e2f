/*
 * Lists the two blood glucose units a report's values can use.
 */
namespace IxraRel.CommonDataModel {
    public enum BgUnit {
        MmolPerLiter, 
        MgPerDeciliter
    }
}
