/*
 * Plain settable holder for the blood glucose unit and language code.
 */
namespace IxraRel.CommonDataModel {
    public class StatisticsConfiguration : IStatisticsConfiguration {
        public BgUnit BgUnit { get; set; }
        public string LanguageCode { get; set; }
    }
}
