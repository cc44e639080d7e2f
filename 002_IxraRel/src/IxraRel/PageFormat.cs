/*
 * Page sizes; the three A4 names share one underlying value.
 */
namespace IxraRel {
    public enum PageFormat {
        A4,
        DinA4 = A4,
        DIN5008A4Portrait = A4,
        USLetter
    }
}
