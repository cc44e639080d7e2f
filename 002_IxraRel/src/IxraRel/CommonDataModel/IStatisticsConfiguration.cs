/*
 * Display settings for statistics: the blood glucose unit and a language code.
 */
namespace IxraRel.CommonDataModel {
    public interface IStatisticsConfiguration {
        BgUnit BgUnit { get; set; }
        string LanguageCode { get; set; }
    }
}
