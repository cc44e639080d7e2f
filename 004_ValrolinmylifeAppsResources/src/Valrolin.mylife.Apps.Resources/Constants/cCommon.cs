/*
 * Shared constants for the app: database file names, link formats that take a language, the
 * supported and default locales, default units, data-entry bounds, UI lengths and placeholders,
 * asset paths and platform and device ids. Most members are const, so the compiler copies their
 * values into every assembly that uses them, and a change means rebuilding those assemblies. The
 * two arrays and DEFAULT_LOCALE are static readonly and are read at run time.
 */
namespace Valrolin.mylife.Apps.Resources.Constants
{
    public class cCommon
    {
        public const string FILE_NAME_HEALTH_DATA = "mylifeHealthData.db";
        public const string FILE_NAME_APP_SETTINGS = "mylifeAppSettings.db";

        /// <summary>
        /// The {0} placeholder in this link and the one below takes a language value for the lang
        /// query parameter.
        /// </summary>
        public const string URL_TO_AGB = @"https://terms-portal.example/terms?lang={0}";
        public const string URL_TO_PRIVACY = @"https://terms-portal.example/privacy?lang={0}";

        public const string TERMS_FILE_NAME = "terms.html";
        public const string POLICIES_FILE_NAME = "policies.html";

        public const string MANUAL_FILE_NAME = "Benutzerhandbuch_mylife-App.html";

        /// <summary>
        /// Twelve culture names in language-region form. DEFAULT_LOCALE is one of them and matches
        /// cSettingKeys.GlobalSettings.StringDefaultValues.Locale, which is a separate literal.
        /// readonly fixes the array reference, not its elements.
        /// </summary>
        public static readonly string[] SUPPORTED_LOCALES = new string[] { "cs-CZ", "da-DK", "de-DE", "en-GB", "es-ES", "fr-FR", "it-IT", "nl-NL", "nb-NO", "pl-PL", "fi-FI", "sv-SE" };
        public static readonly string DEFAULT_LOCALE = "en-GB";

        public const eNutritionUnit DEFAULT_NUTRITION_UNIT = eNutritionUnit.Carbohydrates;
        public const eWeightUnit DEFAULT_WEIGHT_UNIT = eWeightUnit.Kilogram;
        public const eHeightUnit DEFAULT_HEIGHT_UNIT = eHeightUnit.Centimeter;
        public const int DEFAULT_MIN_DURATION_FOR_YPSOMPUMP_IMPORT_IN_MINUTES = 5;
        public const int EVENT_DOUBLET_CHECK_INTERVAL_IN_MINUTES = 5;

        public const string BENANNTE_STELLE = "0123";
        /// <summary>
        /// Equals eEvents.FirstUserDefinedEventTypeId (1000), written as a separate literal; it
        /// sits above the event ids 1 to 24 and the app ids 40 to 42.
        /// </summary>
        public const int MINIMUM_PATIENT_EVENT_TYPE = 1000;

        public const string APP_CONFIG_SERVICE_HOST_KEY = "service_host_address";
        public const string APP_CONFIG_SERVICE_HOST_VALUE_STAGE = "http://stage-service.example/";

        /// <summary>
        /// eDeviceType and eCLOUD_DEVICE_TYPE take their member values from these ids.
        /// </summary>
        public const int DEVICE_TYPE_ID_GARVODOR = 1;
        public const int DEVICE_TYPE_ID_OMNIPOD = 2;

        public const double WAIT_UNTIL_INITIALIZED = 20000;

        public const int MAX_AMOUNT_MARKER = 3;
        public const int MAX_AMOUNT_PROFILES = 10;

        public const int UI_REPEAT_BUTTON_INTERVAL_IN_MS = 500;

        /// <summary>
        /// Formatted with one value, e.g. "12:30" gives " - 12:30"; the leading space and dash let
        /// it follow another text directly.
        /// </summary>
        public const string UI_ENDTIME_RUNNING_BOLUS_FORMAT = " - {0}";
        public const string UI_EMPTY_PLACEHOLDER = "---";
        public const string UI_EMPTY_PUMP_PLACEHOLDER = "-.--";

        /// <summary>
        /// Character limits that fit the data-entry maxima below: 3 fits the mg/dl maximum 900,
        /// carbs 225 and exercise 240, and 5 fits 500.0 for bolus or basal with one decimal digit.
        /// </summary>
        public const int UI_MAX_LENGTH_BG_MMOLL = 4;
        public const int UI_MAX_LENGTH_BG_MGDL = 3;
        public const int UI_MAX_LENGTH_CARBS_MGDL = 3;
        public const int UI_MAX_LENGTH_BOLUS = 5;
        public const int UI_MAX_LENGTH_BASAL = 5;

        public const int UI_NACHKOMMASTELLEN = 1;


        /// <summary>
        /// The asset paths are separate literals, so the avatar paths repeat the UI_ASSETS prefix
        /// and must change with it.
        /// </summary>
        public const string UI_ASSETS = "Assets/";
        public const string ANDROID_ASSET = "android_asset/";
        public const string UI_ASSETS_PATH_AVATARS = "Assets/Avatars/";
        public const string UI_DEFAULT_AVATAR = "Assets/Avatars/default.png";

        public const int UI_MAX_LENGTH_EXERCISE = 3;

        public const int DATAENTRY_MIN_EXERCISE = 1;
        public const int DATAENTRY_MAX_EXERCISE = 240;

        public const int DATAENTRY_MIN_CARBS = 0;
        public const int DATAENTRY_MAX_CARBS = 225;

        public const int MAX_TIME_DIFFERENCE_OF_TIME_CHANED_EVENT_IN_MINUTES = 10;
        public const int MAX_TIME_DIFFERENCE_IN_MINUTES = 10;
        public const int MAX_TIME_DIFFERENCE_IN_MINUTES_FOR_PUMP = 1440; // all values from the pump implodes to one value (24h)
        public const int MAX_TIME_DIFFERENCE_FOR_CALCULATION_SUGGESTION_IN_MINUTES = 30;

        public const decimal DATAENTRY_MIN_BG_VALUE_IN_MGDL = 10M;
        public const decimal DATAENTRY_MAX_BG_VALUE_IN_MGDL = 900M;



        public const int PLATFORM_IDENTIFIER_ANDROID = 2;
        public const int PLATFORM_IDENTIFIER_IOS = 3;

        public const int MINIMUM_PERIOD_BETWEEN_AUTOSYNC_IN_SECONDS = 300;

        public const int MINIMUM_TIME_TO_SHOW_RUNNING_BOLUS_ON_LAST_VALUES_IN_MINUTES = 30;

        public const string APPNAME_ANDROID_PLAYSTORE = "net.vendor.healthapp";
        public const string APPLINK_IOS_APPSTORE = "https://itunes.apple.com/app/health-app/id0000000000";


        /// <summary>
        /// Bolus and basal share the range 0.1 to 500 as decimal literals, so 0.1 is held exactly,
        /// without binary floating-point rounding.
        /// </summary>
        public const decimal DATAENTRY_MAX_BOLUS = 500M;

        public const decimal DATAENTRY_MIN_BOLUS = 0.1M;

        public const decimal DATAENTRY_MAX_BASAL = 500M;

        public const decimal DATAENTRY_MIN_BASAL = 0.1M;

        // IDs of eventtypes which should be added to the pdf report export
        public static readonly int[] PDF_EXPORT_REPORT_EVENTTYPE_IDS = { 1, 2, 8, 5, 6, 7, 22, 17, 9 };

    }
}
