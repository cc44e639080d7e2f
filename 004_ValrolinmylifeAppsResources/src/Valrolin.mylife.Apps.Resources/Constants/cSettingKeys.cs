namespace Valrolin.mylife.Apps.Resources.Constants
{
    using System;

    /// <summary>
    /// To make a key available throughout the PCL you need to create it with an extension method to the keys base
    /// </summary>        
    public static class cSettingKeys
    {
        /// <summary>
        /// Private, so only the DBKey overloads below can build keys. A new settings enum needs its
        /// own overload before callers can get a key for it.
        /// </summary>
        private static string Key(Enum poEnum)
        {
            // The key is the enum's own type name plus the member name, e.g. "String.Locale" or
            // "eDateTime.LastAutoSyncStart". The outer class is not included, so a member name
            // used in both GlobalSettings and ProfileSettings gives the same key, as
            // Bool.CheckOldestEventFromVersion153 does. The member's number is never used, so
            // renaming a member changes its stored key.
            return $"{poEnum.GetType().Name}.{poEnum.ToString()}";
        }

        /// <summary>
        /// One overload per settings enum type, so a key can only come from one of these enums and
        /// never from an arbitrary string.
        /// </summary>
        public static string DBKey(this GlobalSettings.String peString)
        {            
            return Key(peString);
        }

        public static string DBKey(this GlobalSettings.Integer peString)
        {
            return Key(peString);
        }

        public static string DBKey(this GlobalSettings.Decimal peString)
        {
            return Key(peString);
        }

        public static string DBKey(this GlobalSettings.Bool peString)
        {
            return Key(peString);
        }

        public static string DBKey(this ProfileSettings.String peString)
        {
            return Key(peString);
        }

        public static string DBKey(this ProfileSettings.Integer peString)
        {
            return Key(peString);
        }

        public static string DBKey(this ProfileSettings.Decimal peString)
        {
            return Key(peString);
        }

        public static string DBKey(this ProfileSettings.Bool peString)
        {
            return Key(peString);
        }

        public static string DBKey(this ProfileSettings.eDateTime peString)
        {
            return Key(peString);
        }

        public static class GlobalSettings
        {            
            #region String
            /// <summary>
            /// The same member name can appear in different enums here without clashing, because
            /// the type name is part of the key: "String.TimeOfAbsoluteFirstLaunch" and
            /// "Decimal.TimeOfAbsoluteFirstLaunch" are separate keys.
            /// </summary>
            public enum String
            {
                // DO NOT CHANGE THE ORDER OF THE ENTRIES!!!
                LastProfileId,
                WebserviceBaseUrl,
                Locale,
                CountrySelectorUrl,
                TimeOfAbsoluteFirstLaunch,
                TimeoOfLastPrompt
            }

            public static class StringDefaultValues
            {
                /// <summary>
                /// A null default means no country is set.
                /// </summary>
                public const string Country = null;
                public const string Locale = "en-GB";
            }
            #endregion

            #region Integer
            public enum Integer
            {
                // DO NOT CHANGE THE ORDER OF THE ENTRIES!!!
                LogSeverityLevel,
                BloodGlucoseUnit,
                NutritionUnit,
                HeightUnit,
                WeightUnit,
                MinDurationForYpsompumpImportInMinutes,
                DatabasePatchLevel,
                DB_VERSION, // storage (009): the db version the databases were created with
                PatientSoftwareTracingInterval // UI services (010): minutes a pump readout counts as current
            }                   
            public static class IntegerDefaultValues
            {
                /// <summary>
                /// Typed as the enum, although its key is in the Integer group.
                /// </summary>
                public const eBloodGlucoseUnit BloodGlucoseUnit = eBloodGlucoseUnit.BasedOnWeight;
            }
            #endregion

            #region Boolean
            public enum Bool
            {
                TutorialDisplayed,
                TermsAccepted,
                AppIsBlocked,
                DontShowRemAgain,
                TermsAccepted2018,
                PrivacyAccepted2018,
                FirstLaunch,
                SkippedOnce,
                CheckOldestEventFromVersion153,
                DatabaseInitialized, // storage (009)
                DATA_PROTECTION_INITIALIZED, // storage (009)
                IsSetupAlreadyRunning, // UI core (012): terms confirmed, setup goes on
                AccountCreated, // UI core (012): a cloud account was created on this device
                MylifeOnlineSyncLogout // UI core (012): the profiles were logged out of the cloud for the 2018 terms
            }
            #endregion

            #region Decimal
            public enum Decimal
            {
                AppVersionBlockedLastCheckedTicks,
                RateAppReminderLastAskedTicks,
                TimeOfAbsoluteFirstLaunch,
                TimeoOfLastPrompt
            }
            #endregion
        }

        public static class ProfileSettings
        {
            #region Bool
            public enum Bool
            {
                UseMobileData,
                IsLastCloudSyncSuccessful,
                HasBeenLoggedInIntoCloud,
                CheckOldestEventFromVersion153, // not used, flag is set in global bool key value
                SetupProcessCompleted, // UI core (012): the profile's setup ended with a cloud login
                AutomaticSyncEnabled, // UI services (010)
                FirstSyncCompleted, // UI services (010)
                AccountLoginIsDirty // UI services (010)
            }

            public static class BoolDefaultValues
            {
                public const bool UseBolusCalculator = false;
                public const bool UseMobileData = true;
                public const bool HasBeenLoggedInIntoCloud = false;
            }
            #endregion

            #region Double
            public enum Decimal
            {
                MinBGValueMMolL
            }
            #endregion

            #region String
            public enum String
            {
                CountryLocal, // current selected country
                CountryRemote, // received from server, important for pump updates and infusion programm                
                WebServiceUrl,
                CurrentTemporaryPatientId // UI services (010)
            }

            public static class StringDefaultValues
            {
                public const string Country = null;
            }
            #endregion

            #region Int
            public enum Integer
            {
                InsulinTherapyType
            }
            #endregion

            /// <summary>
            /// The "e" prefix is part of the type name, so it appears in the key.
            /// </summary>
            public enum eDateTime
            {
                LastAutoSyncStart
            }
        }

        public static class cAccountStoreSettings
        {
            public const string APPSTORE_APPID = "mylifeAppCredentials";

            public enum String
            {
                LOGIN,
                PASSWORD
            }
        }
    }
}
