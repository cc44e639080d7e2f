/*
 * Selects a country-specific URL variant; None is the default, and FR is the only alternative.
 */
namespace IxraRel.CommonDataModel {
    public enum eCountryRestrictedURL {
        None,
        FR             
    }
}
