namespace Valrolin.mylife.Apps.Resources.AppLanguage {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MylifeTranslation_cs_CZ {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MylifeTranslation_cs_CZ() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.cs-CZ", typeof(MylifeTranslation_cs_CZ).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die aktuelle ThreadCurrentUICulture-Eigenschaft für alle
        ///   Ressourcenzuordnungen mit Hilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Basal {
            get {
                return ResourceManager.GetString("Basal", resourceCulture);
            }
        }
        
        internal static string BGUnit {
            get {
                return ResourceManager.GetString("BGUnit", resourceCulture);
            }
        }
        
        internal static string BloodGlucose {
            get {
                return ResourceManager.GetString("BloodGlucose", resourceCulture);
            }
        }
        
        internal static string Bolus {
            get {
                return ResourceManager.GetString("Bolus", resourceCulture);
            }
        }
        
        internal static string Carbohydrates {
            get {
                return ResourceManager.GetString("Carbohydrates", resourceCulture);
            }
        }
        
        internal static string DataEntry {
            get {
                return ResourceManager.GetString("DataEntry", resourceCulture);
            }
        }
        
        internal static string Deutsch {
            get {
                return ResourceManager.GetString("Deutsch", resourceCulture);
            }
        }
        
        internal static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        internal static string Exercise {
            get {
                return ResourceManager.GetString("Exercise", resourceCulture);
            }
        }
        
        internal static string GoToBolusCalculatorView {
            get {
                return ResourceManager.GetString("GoToBolusCalculatorView", resourceCulture);
            }
        }
        
        internal static string GoToDataEntryView {
            get {
                return ResourceManager.GetString("GoToDataEntryView", resourceCulture);
            }
        }
        
        internal static string GoToLastValuesView {
            get {
                return ResourceManager.GetString("GoToLastValuesView", resourceCulture);
            }
        }
        
        internal static string GoToSettingsView {
            get {
                return ResourceManager.GetString("GoToSettingsView", resourceCulture);
            }
        }
        
        internal static string LABEL_TEST {
            get {
                return ResourceManager.GetString("LABEL_TEST", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LastBloodGlucoseValue {
            get {
                return ResourceManager.GetString("LastBloodGlucoseValue", resourceCulture);
            }
        }
        
        internal static string LastValues {
            get {
                return ResourceManager.GetString("LastValues", resourceCulture);
            }
        }
        
        internal static string mgdl {
            get {
                return ResourceManager.GetString("mgdl", resourceCulture);
            }
        }
        
        internal static string mmolL {
            get {
                return ResourceManager.GetString("mmolL", resourceCulture);
            }
        }
        
        internal static string Nederlands {
            get {
                return ResourceManager.GetString("Nederlands", resourceCulture);
            }
        }
        
        internal static string Val_BolusError {
            get {
                return ResourceManager.GetString("Val_BolusError", resourceCulture);
            }
        }
        
        internal static string Val_ValueOutOfRange {
            get {
                return ResourceManager.GetString("Val_ValueOutOfRange", resourceCulture);
            }
        }
        
        internal static string LastValue {
            get {
                return ResourceManager.GetString("LastValue", resourceCulture);
            }
        }
        
        internal static string GoToLogbookView {
            get {
                return ResourceManager.GetString("GoToLogbookView", resourceCulture);
            }
        }
        
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        internal static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        internal static string Logbook {
            get {
                return ResourceManager.GetString("Logbook", resourceCulture);
            }
        }
        
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        internal static string PDFReport {
            get {
                return ResourceManager.GetString("PDFReport", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string Statistic {
            get {
                return ResourceManager.GetString("Statistic", resourceCulture);
            }
        }
        
        internal static string TrendReport {
            get {
                return ResourceManager.GetString("TrendReport", resourceCulture);
            }
        }
        
        internal static string BGStatistics {
            get {
                return ResourceManager.GetString("BGStatistics", resourceCulture);
            }
        }
        
        internal static string DayStatistics {
            get {
                return ResourceManager.GetString("DayStatistics", resourceCulture);
            }
        }
        
        internal static string InsulinStatistics {
            get {
                return ResourceManager.GetString("InsulinStatistics", resourceCulture);
            }
        }
        
        internal static string CorrectionBolus {
            get {
                return ResourceManager.GetString("CorrectionBolus", resourceCulture);
            }
        }
        
        internal static string IoB {
            get {
                return ResourceManager.GetString("IoB", resourceCulture);
            }
        }
        
        internal static string MealBolus {
            get {
                return ResourceManager.GetString("MealBolus", resourceCulture);
            }
        }
        
        internal static string UI_SuggestedBolus {
            get {
                return ResourceManager.GetString("UI_SuggestedBolus", resourceCulture);
            }
        }
        
        internal static string CorrectionBolusHyphen {
            get {
                return ResourceManager.GetString("CorrectionBolusHyphen", resourceCulture);
            }
        }
        
        internal static string BolusCalculator {
            get {
                return ResourceManager.GetString("BolusCalculator", resourceCulture);
            }
        }
        
        internal static string DateAndTimeTitle {
            get {
                return ResourceManager.GetString("DateAndTimeTitle", resourceCulture);
            }
        }
        
        internal static string April {
            get {
                return ResourceManager.GetString("April", resourceCulture);
            }
        }
        
        internal static string August {
            get {
                return ResourceManager.GetString("August", resourceCulture);
            }
        }
        
        internal static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        internal static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        internal static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        internal static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        internal static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        internal static string last14days {
            get {
                return ResourceManager.GetString("last14days", resourceCulture);
            }
        }
        
        internal static string last24hours {
            get {
                return ResourceManager.GetString("last24hours", resourceCulture);
            }
        }
        
        internal static string last7days {
            get {
                return ResourceManager.GetString("last7days", resourceCulture);
            }
        }
        
        internal static string lastMonth {
            get {
                return ResourceManager.GetString("lastMonth", resourceCulture);
            }
        }
        
        internal static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        internal static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        internal static string September {
            get {
                return ResourceManager.GetString("September", resourceCulture);
            }
        }
        
        internal static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        internal static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string SetDate {
            get {
                return ResourceManager.GetString("SetDate", resourceCulture);
            }
        }
        
        internal static string SetDateAndTime {
            get {
                return ResourceManager.GetString("SetDateAndTime", resourceCulture);
            }
        }
        
        internal static string CalculateBolus {
            get {
                return ResourceManager.GetString("CalculateBolus", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        internal static string SaveToLogbook {
            get {
                return ResourceManager.GetString("SaveToLogbook", resourceCulture);
            }
        }
        
        internal static string SuggestedBolusWithoutBG {
            get {
                return ResourceManager.GetString("SuggestedBolusWithoutBG", resourceCulture);
            }
        }
        
        internal static string BasalPerHourUnit {
            get {
                return ResourceManager.GetString("BasalPerHourUnit", resourceCulture);
            }
        }
        
        internal static string CurrentBasalRate {
            get {
                return ResourceManager.GetString("CurrentBasalRate", resourceCulture);
            }
        }
        
        internal static string InsulinUnit {
            get {
                return ResourceManager.GetString("InsulinUnit", resourceCulture);
            }
        }
        
        internal static string LastBasalValue {
            get {
                return ResourceManager.GetString("LastBasalValue", resourceCulture);
            }
        }
        
        internal static string LastCarbohydrates {
            get {
                return ResourceManager.GetString("LastCarbohydrates", resourceCulture);
            }
        }
        
        internal static string LastMyLifeCloudSynch {
            get {
                return ResourceManager.GetString("LastMyLifeCloudSynch", resourceCulture);
            }
        }
        
        internal static string LastGarvodorImport {
            get {
                return ResourceManager.GetString("LastGarvodorImport", resourceCulture);
            }
        }
        
        internal static string BolusCalculationFormula {
            get {
                return ResourceManager.GetString("BolusCalculationFormula", resourceCulture);
            }
        }
        
        internal static string AlarmAutoStop {
            get {
                return ResourceManager.GetString("AlarmAutoStop", resourceCulture);
            }
        }
        
        internal static string AlarmBatteryEmpty {
            get {
                return ResourceManager.GetString("AlarmBatteryEmpty", resourceCulture);
            }
        }
        
        internal static string AlarmBatteryRejected {
            get {
                return ResourceManager.GetString("AlarmBatteryRejected", resourceCulture);
            }
        }
        
        internal static string AlarmBatteryRemoved {
            get {
                return ResourceManager.GetString("AlarmBatteryRemoved", resourceCulture);
            }
        }
        
        internal static string AlarmCartridgeEmpty {
            get {
                return ResourceManager.GetString("AlarmCartridgeEmpty", resourceCulture);
            }
        }
        
        internal static string AlarmLipoDischarged {
            get {
                return ResourceManager.GetString("AlarmLipoDischarged", resourceCulture);
            }
        }
        
        internal static string AlarmNoCartridge {
            get {
                return ResourceManager.GetString("AlarmNoCartridge", resourceCulture);
            }
        }
        
        internal static string AlarmOcclusion {
            get {
                return ResourceManager.GetString("AlarmOcclusion", resourceCulture);
            }
        }
        
        internal static string AlrmADV_KEY {
            get {
                return ResourceManager.GetString("AlrmADV_KEY", resourceCulture);
            }
        }
        
        internal static string AlrmADV_PUMP_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_AUTO_OFF", resourceCulture);
            }
        }
        
        internal static string AlrmADV_PUMP_EXP1 {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_EXP1", resourceCulture);
            }
        }
        
        internal static string AlrmADV_PUMP_EXP2 {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_EXP2", resourceCulture);
            }
        }
        
        internal static string AlrmADV_PUMP_SUSPEND {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_SUSPEND", resourceCulture);
            }
        }
        
        internal static string AlrmADV_PUMP_VOL {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_VOL", resourceCulture);
            }
        }
        
        internal static string AlrmEXP_WARNING {
            get {
                return ResourceManager.GetString("AlrmEXP_WARNING", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_CNFM_ERROR {
            get {
                return ResourceManager.GetString("AlrmHAZ_CNFM_ERROR", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_CODE {
            get {
                return ResourceManager.GetString("AlrmHAZ_CODE", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_COMM {
            get {
                return ResourceManager.GetString("AlrmHAZ_COMM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_EEPROM {
            get {
                return ResourceManager.GetString("AlrmHAZ_EEPROM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_FLASH {
            get {
                return ResourceManager.GetString("AlrmHAZ_FLASH", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_ID {
            get {
                return ResourceManager.GetString("AlrmHAZ_ID", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PDM_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmHAZ_PDM_AUTO_OFF", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_ACTIVATE {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_ACTIVATE", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_ALARM {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_ALARM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_AUTO_OFF", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_COMM {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_COMM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_EXPIRED {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_EXPIRED", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_FAIL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_FAIL", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_OCCL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_OCCL", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_PUMP_VOL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_VOL", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_QUEUE {
            get {
                return ResourceManager.GetString("AlrmHAZ_QUEUE", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_RAM {
            get {
                return ResourceManager.GetString("AlrmHAZ_RAM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_REMOTE {
            get {
                return ResourceManager.GetString("AlrmHAZ_REMOTE", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_REMOTE_HW {
            get {
                return ResourceManager.GetString("AlrmHAZ_REMOTE_HW", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_ROM {
            get {
                return ResourceManager.GetString("AlrmHAZ_ROM", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_RTC_FAIL {
            get {
                return ResourceManager.GetString("AlrmHAZ_RTC_FAIL", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_STACK {
            get {
                return ResourceManager.GetString("AlrmHAZ_STACK", resourceCulture);
            }
        }
        
        internal static string AlrmHAZ_SWTIMER {
            get {
                return ResourceManager.GetString("AlrmHAZ_SWTIMER", resourceCulture);
            }
        }
        
        internal static string IndicationBasalProfileChanged {
            get {
                return ResourceManager.GetString("IndicationBasalProfileChanged", resourceCulture);
            }
        }
        
        internal static string IndicationBasalProfileXChanged {
            get {
                return ResourceManager.GetString("IndicationBasalProfileXChanged", resourceCulture);
            }
        }
        
        internal static string IndicationBatteryRemoved {
            get {
                return ResourceManager.GetString("IndicationBatteryRemoved", resourceCulture);
            }
        }
        
        internal static string IndicationBolusStepChanged {
            get {
                return ResourceManager.GetString("IndicationBolusStepChanged", resourceCulture);
            }
        }
        
        internal static string UI_CorrectionFactor {
            get {
                return ResourceManager.GetString("UI_CorrectionFactor", resourceCulture);
            }
        }
        
        internal static string UI_EnteredBG {
            get {
                return ResourceManager.GetString("UI_EnteredBG", resourceCulture);
            }
        }
        
        internal static string UI_ICRatio {
            get {
                return ResourceManager.GetString("UI_ICRatio", resourceCulture);
            }
        }
        
        internal static string UI_TargetBG {
            get {
                return ResourceManager.GetString("UI_TargetBG", resourceCulture);
            }
        }
        
        internal static string Marker {
            get {
                return ResourceManager.GetString("Marker", resourceCulture);
            }
        }
        
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        internal static string Msg_BasalEventDuration {
            get {
                return ResourceManager.GetString("Msg_BasalEventDuration", resourceCulture);
            }
        }
        
        internal static string Msg_Bolus_CalculationDetails {
            get {
                return ResourceManager.GetString("Msg_Bolus_CalculationDetails", resourceCulture);
            }
        }
        
        internal static string Msg_Bolus_ExtensionTime {
            get {
                return ResourceManager.GetString("Msg_Bolus_ExtensionTime", resourceCulture);
            }
        }
        
        internal static string Msg_Bolus_ImmediatePortion {
            get {
                return ResourceManager.GetString("Msg_Bolus_ImmediatePortion", resourceCulture);
            }
        }
        
        internal static string Msg_DateChanged {
            get {
                return ResourceManager.GetString("Msg_DateChanged", resourceCulture);
            }
        }
        
        internal static string Msg_TimeChanged {
            get {
                return ResourceManager.GetString("Msg_TimeChanged", resourceCulture);
            }
        }
        
        internal static string Msg_TotalDailyInsulin {
            get {
                return ResourceManager.GetString("Msg_TotalDailyInsulin", resourceCulture);
            }
        }
        
        internal static string UI_BloodGlucoseValueType_HIGH {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseValueType_HIGH", resourceCulture);
            }
        }
        
        internal static string UI_BloodGlucoseValueType_LOW {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseValueType_LOW", resourceCulture);
            }
        }
        
        internal static string UI_Unit_gCarb {
            get {
                return ResourceManager.GetString("UI_Unit_gCarb", resourceCulture);
            }
        }
        
        internal static string UI_Unit_MgDL {
            get {
                return ResourceManager.GetString("UI_Unit_MgDL", resourceCulture);
            }
        }
        
        internal static string UI_Unit_Minute {
            get {
                return ResourceManager.GetString("UI_Unit_Minute", resourceCulture);
            }
        }
        
        internal static string UI_Unit_MMolL {
            get {
                return ResourceManager.GetString("UI_Unit_MMolL", resourceCulture);
            }
        }
        
        internal static string UI_Unit_Percent {
            get {
                return ResourceManager.GetString("UI_Unit_Percent", resourceCulture);
            }
        }
        
        internal static string UI_Unit_U {
            get {
                return ResourceManager.GetString("UI_Unit_U", resourceCulture);
            }
        }
        
        internal static string UI_Unit_UnitPerHour {
            get {
                return ResourceManager.GetString("UI_Unit_UnitPerHour", resourceCulture);
            }
        }
        
        internal static string UI_BGUnit {
            get {
                return ResourceManager.GetString("UI_BGUnit", resourceCulture);
            }
        }
        
        internal static string UI_CountryWithAsterisk {
            get {
                return ResourceManager.GetString("UI_CountryWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_GeneralSettings {
            get {
                return ResourceManager.GetString("UI_GeneralSettings", resourceCulture);
            }
        }
        
        internal static string UI_Language {
            get {
                return ResourceManager.GetString("UI_Language", resourceCulture);
            }
        }
        
        internal static string UI_PersonalData {
            get {
                return ResourceManager.GetString("UI_PersonalData", resourceCulture);
            }
        }
        
        internal static string UI_Female {
            get {
                return ResourceManager.GetString("UI_Female", resourceCulture);
            }
        }
        
        internal static string UI_Male {
            get {
                return ResourceManager.GetString("UI_Male", resourceCulture);
            }
        }
        
        internal static string UI_ChangeCloudAccountPassword {
            get {
                return ResourceManager.GetString("UI_ChangeCloudAccountPassword", resourceCulture);
            }
        }
        
        internal static string UI_CreateCloudAccount {
            get {
                return ResourceManager.GetString("UI_CreateCloudAccount", resourceCulture);
            }
        }
        
        internal static string UI_CreateNewProile {
            get {
                return ResourceManager.GetString("UI_CreateNewProile", resourceCulture);
            }
        }
        
        internal static string UI_DateOfBirth {
            get {
                return ResourceManager.GetString("UI_DateOfBirth", resourceCulture);
            }
        }
        
        internal static string UI_DeleteProfile {
            get {
                return ResourceManager.GetString("UI_DeleteProfile", resourceCulture);
            }
        }
        
        internal static string UI_EmailAddress {
            get {
                return ResourceManager.GetString("UI_EmailAddress", resourceCulture);
            }
        }
        
        internal static string UI_FirstNameWithAsterisk {
            get {
                return ResourceManager.GetString("UI_FirstNameWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_Gender {
            get {
                return ResourceManager.GetString("UI_Gender", resourceCulture);
            }
        }
        
        internal static string UI_LastNameWithAsterisk {
            get {
                return ResourceManager.GetString("UI_LastNameWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_SignIn {
            get {
                return ResourceManager.GetString("UI_SignIn", resourceCulture);
            }
        }
        
        internal static string UI_SignOut {
            get {
                return ResourceManager.GetString("UI_SignOut", resourceCulture);
            }
        }
        
        internal static string UI_UseMobileData {
            get {
                return ResourceManager.GetString("UI_UseMobileData", resourceCulture);
            }
        }
        
        internal static string UI_SuggestedBolusCalculator {
            get {
                return ResourceManager.GetString("UI_SuggestedBolusCalculator", resourceCulture);
            }
        }
        
        internal static string UI_Alcohol {
            get {
                return ResourceManager.GetString("UI_Alcohol", resourceCulture);
            }
        }
        
        internal static string UI_Exercise {
            get {
                return ResourceManager.GetString("UI_Exercise", resourceCulture);
            }
        }
        
        internal static string UI_Ketones {
            get {
                return ResourceManager.GetString("UI_Ketones", resourceCulture);
            }
        }
        
        internal static string UI_Menstruation {
            get {
                return ResourceManager.GetString("UI_Menstruation", resourceCulture);
            }
        }
        
        internal static string UI_MissedBolus {
            get {
                return ResourceManager.GetString("UI_MissedBolus", resourceCulture);
            }
        }
        
        internal static string UI_MissedMeal {
            get {
                return ResourceManager.GetString("UI_MissedMeal", resourceCulture);
            }
        }
        
        internal static string UI_PostMeal {
            get {
                return ResourceManager.GetString("UI_PostMeal", resourceCulture);
            }
        }
        
        internal static string UI_Prebedtime {
            get {
                return ResourceManager.GetString("UI_Prebedtime", resourceCulture);
            }
        }
        
        internal static string UI_PreMeal {
            get {
                return ResourceManager.GetString("UI_PreMeal", resourceCulture);
            }
        }
        
        internal static string UI_Sickness {
            get {
                return ResourceManager.GetString("UI_Sickness", resourceCulture);
            }
        }
        
        internal static string UI_SpecialEvent {
            get {
                return ResourceManager.GetString("UI_SpecialEvent", resourceCulture);
            }
        }
        
        internal static string UI_Stress {
            get {
                return ResourceManager.GetString("UI_Stress", resourceCulture);
            }
        }
        
        internal static string UI_Marker {
            get {
                return ResourceManager.GetString("UI_Marker", resourceCulture);
            }
        }
        
        internal static string UI_AddTimeRange {
            get {
                return ResourceManager.GetString("UI_AddTimeRange", resourceCulture);
            }
        }
        
        internal static string UI_DurationOfInsulinActivity {
            get {
                return ResourceManager.GetString("UI_DurationOfInsulinActivity", resourceCulture);
            }
        }
        
        internal static string UI_EndTime {
            get {
                return ResourceManager.GetString("UI_EndTime", resourceCulture);
            }
        }
        
        internal static string UI_InsulinToCarbRatio {
            get {
                return ResourceManager.GetString("UI_InsulinToCarbRatio", resourceCulture);
            }
        }
        
        internal static string UI_MaxBolusSuggestion {
            get {
                return ResourceManager.GetString("UI_MaxBolusSuggestion", resourceCulture);
            }
        }
        
        internal static string UI_MinBGForCalculation {
            get {
                return ResourceManager.GetString("UI_MinBGForCalculation", resourceCulture);
            }
        }
        
        internal static string UI_StartTime {
            get {
                return ResourceManager.GetString("UI_StartTime", resourceCulture);
            }
        }
        
        internal static string UI_SuggestedBolusCalcSettings {
            get {
                return ResourceManager.GetString("UI_SuggestedBolusCalcSettings", resourceCulture);
            }
        }
        
        internal static string UI_TargetBloodGlucose {
            get {
                return ResourceManager.GetString("UI_TargetBloodGlucose", resourceCulture);
            }
        }
        
        internal static string UI_UnitHour {
            get {
                return ResourceManager.GetString("UI_UnitHour", resourceCulture);
            }
        }
        
        internal static string UI_UseSuggestedBolusCalculator {
            get {
                return ResourceManager.GetString("UI_UseSuggestedBolusCalculator", resourceCulture);
            }
        }
        
        internal static string UI_BloodGlucoseTargetRangeWithAsterisk {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseTargetRangeWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_DiagnosisDate {
            get {
                return ResourceManager.GetString("UI_DiagnosisDate", resourceCulture);
            }
        }
        
        internal static string UI_HyperAboveWithAsterisk {
            get {
                return ResourceManager.GetString("UI_HyperAboveWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_HypoBelowWithAsterisk {
            get {
                return ResourceManager.GetString("UI_HypoBelowWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_InsulinShortActingInsulin {
            get {
                return ResourceManager.GetString("UI_InsulinShortActingInsulin", resourceCulture);
            }
        }
        
        internal static string UI_LongActingInsulin {
            get {
                return ResourceManager.GetString("UI_LongActingInsulin", resourceCulture);
            }
        }
        
        internal static string UI_NameOfPhysician {
            get {
                return ResourceManager.GetString("UI_NameOfPhysician", resourceCulture);
            }
        }
        
        internal static string UI_Notes {
            get {
                return ResourceManager.GetString("UI_Notes", resourceCulture);
            }
        }
        
        internal static string UI_Therapy {
            get {
                return ResourceManager.GetString("UI_Therapy", resourceCulture);
            }
        }
        
        internal static string UI_TherapySettings {
            get {
                return ResourceManager.GetString("UI_TherapySettings", resourceCulture);
            }
        }
        
        internal static string UI_TherapyWithAsterisk {
            get {
                return ResourceManager.GetString("UI_TherapyWithAsterisk", resourceCulture);
            }
        }
        
        internal static string UI_TypeOfDiabetes {
            get {
                return ResourceManager.GetString("UI_TypeOfDiabetes", resourceCulture);
            }
        }
        
        internal static string UI_DevicesManagement {
            get {
                return ResourceManager.GetString("UI_DevicesManagement", resourceCulture);
            }
        }
        
        internal static string UI_DeviceManagement {
            get {
                return ResourceManager.GetString("UI_DeviceManagement", resourceCulture);
            }
        }
        
        internal static string UI_SwitchProfile {
            get {
                return ResourceManager.GetString("UI_SwitchProfile", resourceCulture);
            }
        }
        
        internal static string UI_NotSet {
            get {
                return ResourceManager.GetString("UI_NotSet", resourceCulture);
            }
        }
        
        internal static string UI_CFUnitWithSlash {
            get {
                return ResourceManager.GetString("UI_CFUnitWithSlash", resourceCulture);
            }
        }
        
        internal static string UI_Clock {
            get {
                return ResourceManager.GetString("UI_Clock", resourceCulture);
            }
        }
        
        internal static string UI_DeleteActiveDevice {
            get {
                return ResourceManager.GetString("UI_DeleteActiveDevice", resourceCulture);
            }
        }
        
        internal static string Msg_GeneralErrorOccured {
            get {
                return ResourceManager.GetString("Msg_GeneralErrorOccured", resourceCulture);
            }
        }
        
        internal static string UI_ErrorLabel {
            get {
                return ResourceManager.GetString("UI_ErrorLabel", resourceCulture);
            }
        }
        
        internal static string UI_Active {
            get {
                return ResourceManager.GetString("UI_Active", resourceCulture);
            }
        }
        
        internal static string UI_Inactive {
            get {
                return ResourceManager.GetString("UI_Inactive", resourceCulture);
            }
        }
        
        internal static string UI_DeleteDevice {
            get {
                return ResourceManager.GetString("UI_DeleteDevice", resourceCulture);
            }
        }
        
        internal static string UI_MakeActivePump {
            get {
                return ResourceManager.GetString("UI_MakeActivePump", resourceCulture);
            }
        }
        
        internal static string UI_Cancel {
            get {
                return ResourceManager.GetString("UI_Cancel", resourceCulture);
            }
        }
        
        internal static string UI_DeleteDeviceConfirmation {
            get {
                return ResourceManager.GetString("UI_DeleteDeviceConfirmation", resourceCulture);
            }
        }
        
        internal static string UI_Back {
            get {
                return ResourceManager.GetString("UI_Back", resourceCulture);
            }
        }
        
        internal static string UI_Exit {
            get {
                return ResourceManager.GetString("UI_Exit", resourceCulture);
            }
        }
        
        internal static string Err_CountryMayNotBeEmpty {
            get {
                return ResourceManager.GetString("Err_CountryMayNotBeEmpty", resourceCulture);
            }
        }
        
        internal static string Err_EmptyFields {
            get {
                return ResourceManager.GetString("Err_EmptyFields", resourceCulture);
            }
        }
        
        internal static string UI_SettingsWereChanged {
            get {
                return ResourceManager.GetString("UI_SettingsWereChanged", resourceCulture);
            }
        }
        
        internal static string ERR_DateInFuture {
            get {
                return ResourceManager.GetString("ERR_DateInFuture", resourceCulture);
            }
        }
        
        internal static string ERR_EndMustBeforeStartTime {
            get {
                return ResourceManager.GetString("ERR_EndMustBeforeStartTime", resourceCulture);
            }
        }
        
        internal static string ERR_ErrorOccuredItemNotChanged {
            get {
                return ResourceManager.GetString("ERR_ErrorOccuredItemNotChanged", resourceCulture);
            }
        }
        
        internal static string ERR_TargetBGMissing {
            get {
                return ResourceManager.GetString("ERR_TargetBGMissing", resourceCulture);
            }
        }
        
        internal static string ERR_TargetCFMissing {
            get {
                return ResourceManager.GetString("ERR_TargetCFMissing", resourceCulture);
            }
        }
        
        internal static string ERR_TargetICRatioMissing {
            get {
                return ResourceManager.GetString("ERR_TargetICRatioMissing", resourceCulture);
            }
        }
        
        internal static string ERR_HyperMustHigherUperBGRange {
            get {
                return ResourceManager.GetString("ERR_HyperMustHigherUperBGRange", resourceCulture);
            }
        }
        
        internal static string ERR_HypoMustBelowLowerBGRange {
            get {
                return ResourceManager.GetString("ERR_HypoMustBelowLowerBGRange", resourceCulture);
            }
        }
        
        internal static string ERR_UpperBGRangeMustBeHigherThanLowerBGRange {
            get {
                return ResourceManager.GetString("ERR_UpperBGRangeMustBeHigherThanLowerBGRange", resourceCulture);
            }
        }
        
        internal static string ERR_BolusCalcBGValidation {
            get {
                return ResourceManager.GetString("ERR_BolusCalcBGValidation", resourceCulture);
            }
        }
        
        internal static string ERR_BolusCalcCarbsValidation {
            get {
                return ResourceManager.GetString("ERR_BolusCalcCarbsValidation", resourceCulture);
            }
        }
        
        internal static string Err_CorrectionFactorSettingMissing {
            get {
                return ResourceManager.GetString("Err_CorrectionFactorSettingMissing", resourceCulture);
            }
        }
        
        internal static string Err_ICRatioSettingMissing {
            get {
                return ResourceManager.GetString("Err_ICRatioSettingMissing", resourceCulture);
            }
        }
        
        internal static string Err_NoBolusCalcSettings {
            get {
                return ResourceManager.GetString("Err_NoBolusCalcSettings", resourceCulture);
            }
        }
        
        internal static string Err_TargetBGSettingMissing {
            get {
                return ResourceManager.GetString("Err_TargetBGSettingMissing", resourceCulture);
            }
        }
        
        internal static string UI_ERRInsulinDuration {
            get {
                return ResourceManager.GetString("UI_ERRInsulinDuration", resourceCulture);
            }
        }
        
        internal static string Val_InRangeFromTo {
            get {
                return ResourceManager.GetString("Val_InRangeFromTo", resourceCulture);
            }
        }
        
        internal static string Val_FieldHasNotValidValue {
            get {
                return ResourceManager.GetString("Val_FieldHasNotValidValue", resourceCulture);
            }
        }
        
        internal static string UI_CalcBolusWasNotSaved {
            get {
                return ResourceManager.GetString("UI_CalcBolusWasNotSaved", resourceCulture);
            }
        }
        
        internal static string UI_DataEntryWereChanged {
            get {
                return ResourceManager.GetString("UI_DataEntryWereChanged", resourceCulture);
            }
        }
        
        internal static string UI_LowerLimitWithPeriods {
            get {
                return ResourceManager.GetString("UI_LowerLimitWithPeriods", resourceCulture);
            }
        }
        
        internal static string UI_UpperLimitWithPeriods {
            get {
                return ResourceManager.GetString("UI_UpperLimitWithPeriods", resourceCulture);
            }
        }
        
        internal static string UI_Warning_Insulin_Duration_Short {
            get {
                return ResourceManager.GetString("UI_Warning_Insulin_Duration_Short", resourceCulture);
            }
        }
        
        internal static string UI_OK {
            get {
                return ResourceManager.GetString("UI_OK", resourceCulture);
            }
        }
        
        internal static string UI_AdjustedBolus {
            get {
                return ResourceManager.GetString("UI_AdjustedBolus", resourceCulture);
            }
        }
        
        internal static string Val_EnteredBGToLowForCalculation {
            get {
                return ResourceManager.GetString("Val_EnteredBGToLowForCalculation", resourceCulture);
            }
        }
        
        internal static string SuggestedBolus {
            get {
                return ResourceManager.GetString("SuggestedBolus", resourceCulture);
            }
        }
        
        internal static string AlarmReusableError {
            get {
                return ResourceManager.GetString("AlarmReusableError", resourceCulture);
            }
        }
        
        internal static string MSG_LastBolusConfirm {
            get {
                return ResourceManager.GetString("MSG_LastBolusConfirm", resourceCulture);
            }
        }
        
        internal static string UI_No {
            get {
                return ResourceManager.GetString("UI_No", resourceCulture);
            }
        }
        
        internal static string UI_Yes {
            get {
                return ResourceManager.GetString("UI_Yes", resourceCulture);
            }
        }
        
        internal static string UI_CalculateWithoutIoB {
            get {
                return ResourceManager.GetString("UI_CalculateWithoutIoB", resourceCulture);
            }
        }
        
        internal static string UI_LastBolusInYourLogbook {
            get {
                return ResourceManager.GetString("UI_LastBolusInYourLogbook", resourceCulture);
            }
        }
        
        internal static string UI_LastBolusIsRequired {
            get {
                return ResourceManager.GetString("UI_LastBolusIsRequired", resourceCulture);
            }
        }
        
        internal static string Msg_BolusCalcDisclaimer {
            get {
                return ResourceManager.GetString("Msg_BolusCalcDisclaimer", resourceCulture);
            }
        }
        
        internal static string Msg_BoluscalcNotEnabled {
            get {
                return ResourceManager.GetString("Msg_BoluscalcNotEnabled", resourceCulture);
            }
        }
        
        internal static string Msg_NoGarvodorActiveDevice {
            get {
                return ResourceManager.GetString("Msg_NoGarvodorActiveDevice", resourceCulture);
            }
        }
        
        internal static string UI_AreYouGoingToApplyNow {
            get {
                return ResourceManager.GetString("UI_AreYouGoingToApplyNow", resourceCulture);
            }
        }
        
        internal static string UI_NoSaveOnlyCarbs {
            get {
                return ResourceManager.GetString("UI_NoSaveOnlyCarbs", resourceCulture);
            }
        }
        
        internal static string UI_SavesBolusToLogbook {
            get {
                return ResourceManager.GetString("UI_SavesBolusToLogbook", resourceCulture);
            }
        }
        
        internal static string Msg_BolusExceedsMaximum {
            get {
                return ResourceManager.GetString("Msg_BolusExceedsMaximum", resourceCulture);
            }
        }
        
        internal static string UI_Insulin {
            get {
                return ResourceManager.GetString("UI_Insulin", resourceCulture);
            }
        }
        
        internal static string Msg_ValuesSaved {
            get {
                return ResourceManager.GetString("Msg_ValuesSaved", resourceCulture);
            }
        }
        
        internal static string Err_EmailNotValid {
            get {
                return ResourceManager.GetString("Err_EmailNotValid", resourceCulture);
            }
        }
        
        internal static string Msg_WaitDuringImportCloud {
            get {
                return ResourceManager.GetString("Msg_WaitDuringImportCloud", resourceCulture);
            }
        }
        
        internal static string UI_Distributor {
            get {
                return ResourceManager.GetString("UI_Distributor", resourceCulture);
            }
        }
        
        internal static string UI_EmailWithColon {
            get {
                return ResourceManager.GetString("UI_EmailWithColon", resourceCulture);
            }
        }
        
        internal static string UI_FaxWithColon {
            get {
                return ResourceManager.GetString("UI_FaxWithColon", resourceCulture);
            }
        }
        
        internal static string UI_LegalInformation {
            get {
                return ResourceManager.GetString("UI_LegalInformation", resourceCulture);
            }
        }
        
        internal static string UI_ManufacturedFor {
            get {
                return ResourceManager.GetString("UI_ManufacturedFor", resourceCulture);
            }
        }
        
        internal static string UI_Manufacturer {
            get {
                return ResourceManager.GetString("UI_Manufacturer", resourceCulture);
            }
        }
        
        internal static string UI_PhoneWithColon {
            get {
                return ResourceManager.GetString("UI_PhoneWithColon", resourceCulture);
            }
        }
        
        internal static string UI_App {
            get {
                return ResourceManager.GetString("UI_App", resourceCulture);
            }
        }
        
        internal static string Msg_ValuesSavedToLogbook {
            get {
                return ResourceManager.GetString("Msg_ValuesSavedToLogbook", resourceCulture);
            }
        }
        
        internal static string UI_LoadData {
            get {
                return ResourceManager.GetString("UI_LoadData", resourceCulture);
            }
        }
        
        internal static string UI_NoBolusFoundWantEnter {
            get {
                return ResourceManager.GetString("UI_NoBolusFoundWantEnter", resourceCulture);
            }
        }
        
        internal static string ERR_TargetSlotsNotSet {
            get {
                return ResourceManager.GetString("ERR_TargetSlotsNotSet", resourceCulture);
            }
        }
        
        internal static string UI_DeviceIsNowActiveDevice {
            get {
                return ResourceManager.GetString("UI_DeviceIsNowActiveDevice", resourceCulture);
            }
        }
        
        internal static string UI_PumpHasBeenDeleted {
            get {
                return ResourceManager.GetString("UI_PumpHasBeenDeleted", resourceCulture);
            }
        }
        
        internal static string Err_MinBGValueEmpty {
            get {
                return ResourceManager.GetString("Err_MinBGValueEmpty", resourceCulture);
            }
        }
        
        internal static string UI_AdditionalInfo {
            get {
                return ResourceManager.GetString("UI_AdditionalInfo", resourceCulture);
            }
        }
        
        internal static string UI_LastBolus {
            get {
                return ResourceManager.GetString("UI_LastBolus", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_NoInput {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_NoInput", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_BG_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_BG_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_Carbs_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_Carbs_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_IOB_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_IOB_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_BG_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_BG_High", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_Carbs_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_Carbs_High", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_IOB_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_IOB_High", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_TargetBG_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_TargetBG_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_TargetBG_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_TargetBG_High", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_CorrectionFactor_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_CorrectionFactor_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_CorrectionFactor_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_CorrectionFactor_High", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_ICRatio_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_ICRatio_Low", resourceCulture);
            }
        }
        
        internal static string Err_BolusCalculator_Error_ICRatio_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_ICRatio_High", resourceCulture);
            }
        }
        
        internal static string Msg_BolusCalculator_NoIOB {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoIOB", resourceCulture);
            }
        }
        
        internal static string Msg_BolusCalculator_NoBloodGlucose {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoBloodGlucose", resourceCulture);
            }
        }
        
        internal static string UI_CalculateNewBolus {
            get {
                return ResourceManager.GetString("UI_CalculateNewBolus", resourceCulture);
            }
        }
        
        internal static string UI_Value {
            get {
                return ResourceManager.GetString("UI_Value", resourceCulture);
            }
        }
        
        internal static string UI_YourRecentCalculationWas {
            get {
                return ResourceManager.GetString("UI_YourRecentCalculationWas", resourceCulture);
            }
        }
        
        internal static string UI_DontImport {
            get {
                return ResourceManager.GetString("UI_DontImport", resourceCulture);
            }
        }
        
        internal static string UI_ImportGarvodor {
            get {
                return ResourceManager.GetString("UI_ImportGarvodor", resourceCulture);
            }
        }
        
        internal static string UI_PleaseMakeSureBluetoothOnGarvodor {
            get {
                return ResourceManager.GetString("UI_PleaseMakeSureBluetoothOnGarvodor", resourceCulture);
            }
        }
        
        internal static string UI_SearchingYourGarvodor {
            get {
                return ResourceManager.GetString("UI_SearchingYourGarvodor", resourceCulture);
            }
        }
        
        internal static string UI_GarvodorReadoutMessage {
            get {
                return ResourceManager.GetString("UI_GarvodorReadoutMessage", resourceCulture);
            }
        }
        
        internal static string UI_ImportingDataFromGarvodor {
            get {
                return ResourceManager.GetString("UI_ImportingDataFromGarvodor", resourceCulture);
            }
        }
        
        internal static string UI_InfusionSetChange {
            get {
                return ResourceManager.GetString("UI_InfusionSetChange", resourceCulture);
            }
        }
        
        internal static string UI_SRS_6806_SuccessfullyImported {
            get {
                return ResourceManager.GetString("UI_SRS_6806_SuccessfullyImported", resourceCulture);
            }
        }
        
        internal static string UI_SRS_6822_ImportFailed {
            get {
                return ResourceManager.GetString("UI_SRS_6822_ImportFailed", resourceCulture);
            }
        }
        
        internal static string Msg_NoIobAndBG {
            get {
                return ResourceManager.GetString("Msg_NoIobAndBG", resourceCulture);
            }
        }
        
        internal static string UI_Avatar {
            get {
                return ResourceManager.GetString("UI_Avatar", resourceCulture);
            }
        }
        
        internal static string UI_AvatarSelection {
            get {
                return ResourceManager.GetString("UI_AvatarSelection", resourceCulture);
            }
        }
        
        internal static string UI_Max3Markers {
            get {
                return ResourceManager.GetString("UI_Max3Markers", resourceCulture);
            }
        }
        
        internal static string UI_Delete {
            get {
                return ResourceManager.GetString("UI_Delete", resourceCulture);
            }
        }
        
        internal static string UI_DoYouWantToDeleteProfile {
            get {
                return ResourceManager.GetString("UI_DoYouWantToDeleteProfile", resourceCulture);
            }
        }
        
        internal static string Err_ReadingOutPump {
            get {
                return ResourceManager.GetString("Err_ReadingOutPump", resourceCulture);
            }
        }
        
        internal static string Err_GarvodorImport_CRC32Failed {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_CRC32Failed", resourceCulture);
            }
        }
        
        internal static string Err_GarvodorImport_MasterSoftwareVersionNotSupported {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_MasterSoftwareVersionNotSupported", resourceCulture);
            }
        }
        
        internal static string Err_GarvodorImport_SupervisorSoftwareVersionNotSupported {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_SupervisorSoftwareVersionNotSupported", resourceCulture);
            }
        }
        
        internal static string NotSpecified {
            get {
                return ResourceManager.GetString("NotSpecified", resourceCulture);
            }
        }
        
        internal static string Err_WhenReadingFromDevice {
            get {
                return ResourceManager.GetString("Err_WhenReadingFromDevice", resourceCulture);
            }
        }
        
        internal static string Msg_BolusCalculator_NoBloodGlucose_Popup {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoBloodGlucose_Popup", resourceCulture);
            }
        }
        
        internal static string Msg_BolusCalculator_NoIOB_Popup {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoIOB_Popup", resourceCulture);
            }
        }
        
        internal static string Msg_NoIobAndBG_Popup {
            get {
                return ResourceManager.GetString("Msg_NoIobAndBG_Popup", resourceCulture);
            }
        }
        
        internal static string UI_SetupLocalAccount {
            get {
                return ResourceManager.GetString("UI_SetupLocalAccount", resourceCulture);
            }
        }
        
        internal static string UI_SetupLoginToCloudAccount {
            get {
                return ResourceManager.GetString("UI_SetupLoginToCloudAccount", resourceCulture);
            }
        }
        
        internal static string UI_SetupNewCloudAccount {
            get {
                return ResourceManager.GetString("UI_SetupNewCloudAccount", resourceCulture);
            }
        }
        
        internal static string UI_SetupSetupNow {
            get {
                return ResourceManager.GetString("UI_SetupSetupNow", resourceCulture);
            }
        }
        
        internal static string UI_SetupWelcome {
            get {
                return ResourceManager.GetString("UI_SetupWelcome", resourceCulture);
            }
        }
        
        internal static string UI_SetupBolusCalcNotActivated {
            get {
                return ResourceManager.GetString("UI_SetupBolusCalcNotActivated", resourceCulture);
            }
        }
        
        internal static string UI_SetupSelectAccountType {
            get {
                return ResourceManager.GetString("UI_SetupSelectAccountType", resourceCulture);
            }
        }
        
        internal static string UI_AddGarvodor {
            get {
                return ResourceManager.GetString("UI_AddGarvodor", resourceCulture);
            }
        }
        
        internal static string UI_MaxProfileAmountReached {
            get {
                return ResourceManager.GetString("UI_MaxProfileAmountReached", resourceCulture);
            }
        }
        
        internal static string UI_SetupAddGarvodorText {
            get {
                return ResourceManager.GetString("UI_SetupAddGarvodorText", resourceCulture);
            }
        }
        
        internal static string UI_SetupCompleted {
            get {
                return ResourceManager.GetString("UI_SetupCompleted", resourceCulture);
            }
        }
        
        internal static string UI_SetupUseAppNow {
            get {
                return ResourceManager.GetString("UI_SetupUseAppNow", resourceCulture);
            }
        }
        
        internal static string UI_Skip {
            get {
                return ResourceManager.GetString("UI_Skip", resourceCulture);
            }
        }
        
        internal static string UI_AboveTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_AboveTargetAbsoluteNumber", resourceCulture);
            }
        }
        
        internal static string UI_AvBG {
            get {
                return ResourceManager.GetString("UI_AvBG", resourceCulture);
            }
        }
        
        internal static string UI_AvReadingsDay {
            get {
                return ResourceManager.GetString("UI_AvReadingsDay", resourceCulture);
            }
        }
        
        internal static string UI_BelowTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_BelowTargetAbsoluteNumber", resourceCulture);
            }
        }
        
        internal static string UI_HyperAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_HyperAbsoluteNumber", resourceCulture);
            }
        }
        
        internal static string UI_HypoAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_HypoAbsoluteNumber", resourceCulture);
            }
        }
        
        internal static string UI_Median {
            get {
                return ResourceManager.GetString("UI_Median", resourceCulture);
            }
        }
        
        internal static string UI_NumberOfReadings {
            get {
                return ResourceManager.GetString("UI_NumberOfReadings", resourceCulture);
            }
        }
        
        internal static string UI_StandardDeviation {
            get {
                return ResourceManager.GetString("UI_StandardDeviation", resourceCulture);
            }
        }
        
        internal static string UI_WithinTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_WithinTargetAbsoluteNumber", resourceCulture);
            }
        }
        
        internal static string UI_Readings {
            get {
                return ResourceManager.GetString("UI_Readings", resourceCulture);
            }
        }
        
        internal static string UI_AboveTarget {
            get {
                return ResourceManager.GetString("UI_AboveTarget", resourceCulture);
            }
        }
        
        internal static string UI_BelowTarget {
            get {
                return ResourceManager.GetString("UI_BelowTarget", resourceCulture);
            }
        }
        
        internal static string UI_WithinTarget {
            get {
                return ResourceManager.GetString("UI_WithinTarget", resourceCulture);
            }
        }
        
        internal static string UI_Country {
            get {
                return ResourceManager.GetString("UI_Country", resourceCulture);
            }
        }
        
        internal static string UI_CreateMylifeAccount {
            get {
                return ResourceManager.GetString("UI_CreateMylifeAccount", resourceCulture);
            }
        }
        
        internal static string UI_FirstName {
            get {
                return ResourceManager.GetString("UI_FirstName", resourceCulture);
            }
        }
        
        internal static string UI_LastName {
            get {
                return ResourceManager.GetString("UI_LastName", resourceCulture);
            }
        }
        
        internal static string UI_Password {
            get {
                return ResourceManager.GetString("UI_Password", resourceCulture);
            }
        }
        
        internal static string UI_PasswordConfirm {
            get {
                return ResourceManager.GetString("UI_PasswordConfirm", resourceCulture);
            }
        }
        
        internal static string UI_AddDevice {
            get {
                return ResourceManager.GetString("UI_AddDevice", resourceCulture);
            }
        }
        
        internal static string UI_Add_GarvoDor {
            get {
                return ResourceManager.GetString("UI_Add_GarvoDor", resourceCulture);
            }
        }
        
        internal static string UI_BasalPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_BasalPerDayTotalAmount", resourceCulture);
            }
        }
        
        internal static string UI_BolusPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_BolusPerDayTotalAmount", resourceCulture);
            }
        }
        
        internal static string UI_CarbsPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_CarbsPerDayTotalAmount", resourceCulture);
            }
        }
        
        internal static string UI_InsulinPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_InsulinPerDayTotalAmount", resourceCulture);
            }
        }
        
        internal static string UI_AGBCouldNotBeLoaded {
            get {
                return ResourceManager.GetString("UI_AGBCouldNotBeLoaded", resourceCulture);
            }
        }
        
        internal static string UI_ConfimAGB {
            get {
                return ResourceManager.GetString("UI_ConfimAGB", resourceCulture);
            }
        }
        
        internal static string UI_Confirm {
            get {
                return ResourceManager.GetString("UI_Confirm", resourceCulture);
            }
        }
        
        internal static string UI_ConfirmNonSensitiveDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmNonSensitiveDataProcession", resourceCulture);
            }
        }
        
        internal static string UI_ConfirmSensitiveDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmSensitiveDataProcession", resourceCulture);
            }
        }
        
        internal static string UI_ConfirmDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmDataProcession", resourceCulture);
            }
        }
        
        internal static string UI_PrivacyCouldNotBeLoaded {
            get {
                return ResourceManager.GetString("UI_PrivacyCouldNotBeLoaded", resourceCulture);
            }
        }
        
        internal static string UI_GoToBolusCalcLink {
            get {
                return ResourceManager.GetString("UI_GoToBolusCalcLink", resourceCulture);
            }
        }
        
        internal static string UI_DeleteOnlineAccountOnline {
            get {
                return ResourceManager.GetString("UI_DeleteOnlineAccountOnline", resourceCulture);
            }
        }
        
        internal static string UI_ErrorDuringDeleteProfile {
            get {
                return ResourceManager.GetString("UI_ErrorDuringDeleteProfile", resourceCulture);
            }
        }
        
        internal static string UI_NoConnectionToServer {
            get {
                return ResourceManager.GetString("UI_NoConnectionToServer", resourceCulture);
            }
        }
        
        internal static string ERR_PasswordsDontMatch {
            get {
                return ResourceManager.GetString("ERR_PasswordsDontMatch", resourceCulture);
            }
        }
        
        internal static string ERR_PleaseFillAllFields {
            get {
                return ResourceManager.GetString("ERR_PleaseFillAllFields", resourceCulture);
            }
        }
        
        internal static string Msg_GarvoDor_Not_Found {
            get {
                return ResourceManager.GetString("Msg_GarvoDor_Not_Found", resourceCulture);
            }
        }
        
        internal static string Msg_EmailActivationLinkSend {
            get {
                return ResourceManager.GetString("Msg_EmailActivationLinkSend", resourceCulture);
            }
        }
        
        internal static string UI_IntroductionTour {
            get {
                return ResourceManager.GetString("UI_IntroductionTour", resourceCulture);
            }
        }
        
        internal static string UI_AppIsBlocked {
            get {
                return ResourceManager.GetString("UI_AppIsBlocked", resourceCulture);
            }
        }
        
        internal static string UI_UpdateNow {
            get {
                return ResourceManager.GetString("UI_UpdateNow", resourceCulture);
            }
        }
        
        internal static string UI_ChangePassword {
            get {
                return ResourceManager.GetString("UI_ChangePassword", resourceCulture);
            }
        }
        
        internal static string UI_NewPassword {
            get {
                return ResourceManager.GetString("UI_NewPassword", resourceCulture);
            }
        }
        
        internal static string UI_OldPassword {
            get {
                return ResourceManager.GetString("UI_OldPassword", resourceCulture);
            }
        }
        
        internal static string UI_RepeatNewPassword {
            get {
                return ResourceManager.GetString("UI_RepeatNewPassword", resourceCulture);
            }
        }
        
        internal static string UI_ReadDataGarvodorText {
            get {
                return ResourceManager.GetString("UI_ReadDataGarvodorText", resourceCulture);
            }
        }
        
        internal static string UI_ReadDataGarvodorTitle {
            get {
                return ResourceManager.GetString("UI_ReadDataGarvodorTitle", resourceCulture);
            }
        }
        
        internal static string UI_GarvodorImportNotCompleted {
            get {
                return ResourceManager.GetString("UI_GarvodorImportNotCompleted", resourceCulture);
            }
        }
        
        internal static string UI_GarvodorImportSuccess {
            get {
                return ResourceManager.GetString("UI_GarvodorImportSuccess", resourceCulture);
            }
        }
        
        internal static string UI_Close {
            get {
                return ResourceManager.GetString("UI_Close", resourceCulture);
            }
        }
        
        internal static string UI_PleaseLetTheSystemCheckUpdates {
            get {
                return ResourceManager.GetString("UI_PleaseLetTheSystemCheckUpdates", resourceCulture);
            }
        }
        
        internal static string UI_UpdateIsAvailable {
            get {
                return ResourceManager.GetString("UI_UpdateIsAvailable", resourceCulture);
            }
        }
        
        internal static string UI_PasswordChanged {
            get {
                return ResourceManager.GetString("UI_PasswordChanged", resourceCulture);
            }
        }
        
        internal static string MSG_ResetEmailSend {
            get {
                return ResourceManager.GetString("MSG_ResetEmailSend", resourceCulture);
            }
        }
        
        internal static string ERR_CloudConnectionFailed {
            get {
                return ResourceManager.GetString("ERR_CloudConnectionFailed", resourceCulture);
            }
        }
        
        internal static string Val_PleaseChooseAvatar {
            get {
                return ResourceManager.GetString("Val_PleaseChooseAvatar", resourceCulture);
            }
        }
        
        internal static string UI_NoDataToDisplay {
            get {
                return ResourceManager.GetString("UI_NoDataToDisplay", resourceCulture);
            }
        }
        
        internal static string UI_ChangePasswordHeader {
            get {
                return ResourceManager.GetString("UI_ChangePasswordHeader", resourceCulture);
            }
        }
        
        internal static string UI_KeepApp {
            get {
                return ResourceManager.GetString("UI_KeepApp", resourceCulture);
            }
        }
        
        internal static string UI_MylifeCloud {
            get {
                return ResourceManager.GetString("UI_MylifeCloud", resourceCulture);
            }
        }
        
        internal static string UI_PersonalDataOnlineLocalMismatch {
            get {
                return ResourceManager.GetString("UI_PersonalDataOnlineLocalMismatch", resourceCulture);
            }
        }
        
        internal static string Msg_DoYouWantToDeleteEvent {
            get {
                return ResourceManager.GetString("Msg_DoYouWantToDeleteEvent", resourceCulture);
            }
        }
        
        internal static string UI_EnableBluetooth {
            get {
                return ResourceManager.GetString("UI_EnableBluetooth", resourceCulture);
            }
        }
        
        internal static string UI_DeviceList_Dialog_Title {
            get {
                return ResourceManager.GetString("UI_DeviceList_Dialog_Title", resourceCulture);
            }
        }
        
        internal static string UI_Zeitpunkt {
            get {
                return ResourceManager.GetString("UI_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string Err_NewPWEqualsOld {
            get {
                return ResourceManager.GetString("Err_NewPWEqualsOld", resourceCulture);
            }
        }
        
        internal static string Err_SendProfileFailed {
            get {
                return ResourceManager.GetString("Err_SendProfileFailed", resourceCulture);
            }
        }
        
        internal static string ERR_EmailTwiceInUse {
            get {
                return ResourceManager.GetString("ERR_EmailTwiceInUse", resourceCulture);
            }
        }
        
        internal static string UI_PenMDI {
            get {
                return ResourceManager.GetString("UI_PenMDI", resourceCulture);
            }
        }
        
        internal static string UI_PumpCSII {
            get {
                return ResourceManager.GetString("UI_PumpCSII", resourceCulture);
            }
        }
        
        internal static string Msg_GarvodorAlreadyExists {
            get {
                return ResourceManager.GetString("Msg_GarvodorAlreadyExists", resourceCulture);
            }
        }
        
        internal static string Msg_GarvodorTimeWarning {
            get {
                return ResourceManager.GetString("Msg_GarvodorTimeWarning", resourceCulture);
            }
        }
        
        internal static string UI_TimeExceededCancel {
            get {
                return ResourceManager.GetString("UI_TimeExceededCancel", resourceCulture);
            }
        }
        
        internal static string UI_TimeExceededImport {
            get {
                return ResourceManager.GetString("UI_TimeExceededImport", resourceCulture);
            }
        }
        
        internal static string UI_GarvodorReadoutCancel {
            get {
                return ResourceManager.GetString("UI_GarvodorReadoutCancel", resourceCulture);
            }
        }
        
        internal static string UI_LastSyncSuccessfull {
            get {
                return ResourceManager.GetString("UI_LastSyncSuccessfull", resourceCulture);
            }
        }
        
        internal static string UI_LastSyncUnSuccessfull {
            get {
                return ResourceManager.GetString("UI_LastSyncUnSuccessfull", resourceCulture);
            }
        }
        
        internal static string Err_NoPatientInCloudProfile {
            get {
                return ResourceManager.GetString("Err_NoPatientInCloudProfile", resourceCulture);
            }
        }
        
        internal static string Err_ErrorDuringTimeslotCreation {
            get {
                return ResourceManager.GetString("Err_ErrorDuringTimeslotCreation", resourceCulture);
            }
        }
        
        internal static string Err_LastTimeslotCanNotBeDeleted {
            get {
                return ResourceManager.GetString("Err_LastTimeslotCanNotBeDeleted", resourceCulture);
            }
        }
        
        internal static string Err_TooManyTimeslots {
            get {
                return ResourceManager.GetString("Err_TooManyTimeslots", resourceCulture);
            }
        }
        
        internal static string UI_Gestation {
            get {
                return ResourceManager.GetString("UI_Gestation", resourceCulture);
            }
        }
        
        internal static string UI_Login {
            get {
                return ResourceManager.GetString("UI_Login", resourceCulture);
            }
        }
        
        internal static string UI_Other {
            get {
                return ResourceManager.GetString("UI_Other", resourceCulture);
            }
        }
        
        internal static string UI_Type1 {
            get {
                return ResourceManager.GetString("UI_Type1", resourceCulture);
            }
        }
        
        internal static string UI_Type2 {
            get {
                return ResourceManager.GetString("UI_Type2", resourceCulture);
            }
        }
        
        internal static string UI_LoginConfirm {
            get {
                return ResourceManager.GetString("UI_LoginConfirm", resourceCulture);
            }
        }
        
        internal static string Err_AutomaticSyncDataCorrupted {
            get {
                return ResourceManager.GetString("Err_AutomaticSyncDataCorrupted", resourceCulture);
            }
        }
        
        internal static string Msg_AutomaticSyncSuccessfull {
            get {
                return ResourceManager.GetString("Msg_AutomaticSyncSuccessfull", resourceCulture);
            }
        }
        
        internal static string ERR_AutomaticSyncTimeout {
            get {
                return ResourceManager.GetString("ERR_AutomaticSyncTimeout", resourceCulture);
            }
        }
        
        internal static string UI_LastSyncNever {
            get {
                return ResourceManager.GetString("UI_LastSyncNever", resourceCulture);
            }
        }
        
        internal static string UI_NotLoggedInDialogLabel {
            get {
                return ResourceManager.GetString("UI_NotLoggedInDialogLabel", resourceCulture);
            }
        }
        
        internal static string Err_EnclosingTimeslotNotRemoved {
            get {
                return ResourceManager.GetString("Err_EnclosingTimeslotNotRemoved", resourceCulture);
            }
        }
        
        internal static string Err_AutoSyncCommonSyncError {
            get {
                return ResourceManager.GetString("Err_AutoSyncCommonSyncError", resourceCulture);
            }
        }
        
        internal static string UI_ResetPassword {
            get {
                return ResourceManager.GetString("UI_ResetPassword", resourceCulture);
            }
        }
        
        internal static string UI_StorePassword {
            get {
                return ResourceManager.GetString("UI_StorePassword", resourceCulture);
            }
        }
        
        internal static string UI_Retry {
            get {
                return ResourceManager.GetString("UI_Retry", resourceCulture);
            }
        }
        
        internal static string UI_ResultWithColon {
            get {
                return ResourceManager.GetString("UI_ResultWithColon", resourceCulture);
            }
        }
        
        internal static string ERR_DateOfBirthIsNull {
            get {
                return ResourceManager.GetString("ERR_DateOfBirthIsNull", resourceCulture);
            }
        }
        
        internal static string Err_AuthenticationFailure {
            get {
                return ResourceManager.GetString("Err_AuthenticationFailure", resourceCulture);
            }
        }
        
        internal static string Err_Authorization {
            get {
                return ResourceManager.GetString("Err_Authorization", resourceCulture);
            }
        }
        
        internal static string Err_BlockedVersion {
            get {
                return ResourceManager.GetString("Err_BlockedVersion", resourceCulture);
            }
        }
        
        internal static string Err_Client {
            get {
                return ResourceManager.GetString("Err_Client", resourceCulture);
            }
        }
        
        internal static string Err_CountryNotAccepted {
            get {
                return ResourceManager.GetString("Err_CountryNotAccepted", resourceCulture);
            }
        }
        
        internal static string Err_FieldCanNotBeEmpty {
            get {
                return ResourceManager.GetString("Err_FieldCanNotBeEmpty", resourceCulture);
            }
        }
        
        internal static string Err_FieldValueNotAllowed {
            get {
                return ResourceManager.GetString("Err_FieldValueNotAllowed", resourceCulture);
            }
        }
        
        internal static string Err_LoginAlreadyExisting {
            get {
                return ResourceManager.GetString("Err_LoginAlreadyExisting", resourceCulture);
            }
        }
        
        internal static string Err_NoSuchAccount {
            get {
                return ResourceManager.GetString("Err_NoSuchAccount", resourceCulture);
            }
        }
        
        internal static string Err_NoSuchAuchToken {
            get {
                return ResourceManager.GetString("Err_NoSuchAuchToken", resourceCulture);
            }
        }
        
        internal static string Err_NoSuchVersion {
            get {
                return ResourceManager.GetString("Err_NoSuchVersion", resourceCulture);
            }
        }
        
        internal static string Err_PasswordNotAccordingToPolicy {
            get {
                return ResourceManager.GetString("Err_PasswordNotAccordingToPolicy", resourceCulture);
            }
        }
        
        internal static string Err_SurgeryNotPermittedPlatform {
            get {
                return ResourceManager.GetString("Err_SurgeryNotPermittedPlatform", resourceCulture);
            }
        }
        
        internal static string Err_UnknownFault {
            get {
                return ResourceManager.GetString("Err_UnknownFault", resourceCulture);
            }
        }
        
        internal static string Err_WrongCredentials {
            get {
                return ResourceManager.GetString("Err_WrongCredentials", resourceCulture);
            }
        }
        
        internal static string UI_RateAppStore {
            get {
                return ResourceManager.GetString("UI_RateAppStore", resourceCulture);
            }
        }
        
        internal static string UI_RateReminder {
            get {
                return ResourceManager.GetString("UI_RateReminder", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorConnectionError {
            get {
                return ResourceManager.GetString("UI_GarvoDorConnectionError", resourceCulture);
            }
        }
        
        internal static string Msg_Bolus_ExtendedValue {
            get {
                return ResourceManager.GetString("Msg_Bolus_ExtendedValue", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorState {
            get {
                return ResourceManager.GetString("UI_GarvoDorState", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorCurrentlyConnected {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyConnected", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorCurrentlyConnectedWithTimeDiff {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyConnectedWithTimeDiff", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorCurrentlyNotConnected {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyNotConnected", resourceCulture);
            }
        }
        
        internal static string Msg_GarvoDorBolusAlreadyRunning {
            get {
                return ResourceManager.GetString("Msg_GarvoDorBolusAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string Msg_GarvodorChangeEventFounded {
            get {
                return ResourceManager.GetString("Msg_GarvodorChangeEventFounded", resourceCulture);
            }
        }
        
        internal static string Msg_GarvoDor15StateNotConnectedInBolusCalc {
            get {
                return ResourceManager.GetString("Msg_GarvoDor15StateNotConnectedInBolusCalc", resourceCulture);
            }
        }
        
        internal static string Msg_WhichProfileShouldKeepGarvoDor {
            get {
                return ResourceManager.GetString("Msg_WhichProfileShouldKeepGarvoDor", resourceCulture);
            }
        }
        
        internal static string Msg_GarvoDorIsAlreadyAssignedToOtherProfile {
            get {
                return ResourceManager.GetString("Msg_GarvoDorIsAlreadyAssignedToOtherProfile", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial {
            get {
                return ResourceManager.GetString("UI_Tutorial", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_BolusCalcFormular {
            get {
                return ResourceManager.GetString("UI_Tutorial_BolusCalcFormular", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_BolusCalcFormularHeader {
            get {
                return ResourceManager.GetString("UI_Tutorial_BolusCalcFormularHeader", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Boluscalculator {
            get {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Boluscalculator2 {
            get {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator2", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Boluscalculator3 {
            get {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator3", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Boluscalculator4 {
            get {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator4", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Boluscalculator_Header {
            get {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator_Header", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_DataEntry {
            get {
                return ResourceManager.GetString("UI_Tutorial_DataEntry", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_DataEntry2 {
            get {
                return ResourceManager.GetString("UI_Tutorial_DataEntry2", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_DataEntry3 {
            get {
                return ResourceManager.GetString("UI_Tutorial_DataEntry3", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_DataEntryHeader {
            get {
                return ResourceManager.GetString("UI_Tutorial_DataEntryHeader", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_DisplayedValues {
            get {
                return ResourceManager.GetString("UI_Tutorial_DisplayedValues", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Introduction {
            get {
                return ResourceManager.GetString("UI_Tutorial_Introduction", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_LastValues {
            get {
                return ResourceManager.GetString("UI_Tutorial_LastValues", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_LastValuesHeader {
            get {
                return ResourceManager.GetString("UI_Tutorial_LastValuesHeader", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Menu {
            get {
                return ResourceManager.GetString("UI_Tutorial_Menu", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_Menu2 {
            get {
                return ResourceManager.GetString("UI_Tutorial_Menu2", resourceCulture);
            }
        }
        
        internal static string UI_Tutorial_MenuHeader {
            get {
                return ResourceManager.GetString("UI_Tutorial_MenuHeader", resourceCulture);
            }
        }
        
        internal static string Err_IobFromGarvoDorFailed {
            get {
                return ResourceManager.GetString("Err_IobFromGarvoDorFailed", resourceCulture);
            }
        }
        
        internal static string UI_ImportRunBolusPumpVersionError {
            get {
                return ResourceManager.GetString("UI_ImportRunBolusPumpVersionError", resourceCulture);
            }
        }
        
        internal static string UI_RateReminderDontAsk {
            get {
                return ResourceManager.GetString("UI_RateReminderDontAsk", resourceCulture);
            }
        }
        
        internal static string UI_RateReminderPrompt {
            get {
                return ResourceManager.GetString("UI_RateReminderPrompt", resourceCulture);
            }
        }
        
        internal static string UI_RateReminderRate {
            get {
                return ResourceManager.GetString("UI_RateReminderRate", resourceCulture);
            }
        }
        
        internal static string Msg_TimeWarningHours {
            get {
                return ResourceManager.GetString("Msg_TimeWarningHours", resourceCulture);
            }
        }
        
        internal static string Msg_TimeWarningMinutes {
            get {
                return ResourceManager.GetString("Msg_TimeWarningMinutes", resourceCulture);
            }
        }
        
        internal static string Msg_ConnectGarvoDor {
            get {
                return ResourceManager.GetString("Msg_ConnectGarvoDor", resourceCulture);
            }
        }
        
        internal static string Msg_SkipConnectionAndWithoutIob {
            get {
                return ResourceManager.GetString("Msg_SkipConnectionAndWithoutIob", resourceCulture);
            }
        }
        
        internal static string UI_LastXMonth {
            get {
                return ResourceManager.GetString("UI_LastXMonth", resourceCulture);
            }
        }
        
        internal static string UI_CustomTimeFrame {
            get {
                return ResourceManager.GetString("UI_CustomTimeFrame", resourceCulture);
            }
        }
        
        internal static string UI_ResetTimeFrame {
            get {
                return ResourceManager.GetString("UI_ResetTimeFrame", resourceCulture);
            }
        }
        
        internal static string UI_Unit_CarbsShort {
            get {
                return ResourceManager.GetString("UI_Unit_CarbsShort", resourceCulture);
            }
        }
        
        internal static string CarbohydratesUnit {
            get {
                return ResourceManager.GetString("CarbohydratesUnit", resourceCulture);
            }
        }
        
        internal static string gCarb {
            get {
                return ResourceManager.GetString("gCarb", resourceCulture);
            }
        }
        
        internal static string UI_GCarbsUnit {
            get {
                return ResourceManager.GetString("UI_GCarbsUnit", resourceCulture);
            }
        }
        
        internal static string UI_LoginToMylifeCloud {
            get {
                return ResourceManager.GetString("UI_LoginToMylifeCloud", resourceCulture);
            }
        }
        
        internal static string UI_GarvoDorIsConnecting {
            get {
                return ResourceManager.GetString("UI_GarvoDorIsConnecting", resourceCulture);
            }
        }
        
        internal static string UI_TimeFrame {
            get {
                return ResourceManager.GetString("UI_TimeFrame", resourceCulture);
            }
        }
        
        internal static string UI_ExportReport {
            get {
                return ResourceManager.GetString("UI_ExportReport", resourceCulture);
            }
        }
        
        internal static string Err_DateFromBeforeDateTo {
            get {
                return ResourceManager.GetString("Err_DateFromBeforeDateTo", resourceCulture);
            }
        }
        
        internal static string Err_DateFromBeforeDateTo1 {
            get {
                return ResourceManager.GetString("Err_DateFromBeforeDateTo1", resourceCulture);
            }
        }
        
        internal static string Msg_GarvodorTimeError {
            get {
                return ResourceManager.GetString("Msg_GarvodorTimeError", resourceCulture);
            }
        }
        
        internal static string Err_LoginImpossiblePatientExists {
            get {
                return ResourceManager.GetString("Err_LoginImpossiblePatientExists", resourceCulture);
            }
        }
        
        internal static string UI_LoadOnDemandLoading {
            get {
                return ResourceManager.GetString("UI_LoadOnDemandLoading", resourceCulture);
            }
        }
        
        internal static string UI_LoadOnDemandLoadMore {
            get {
                return ResourceManager.GetString("UI_LoadOnDemandLoadMore", resourceCulture);
            }
        }
        
        internal static string Err_PDFReportFailed {
            get {
                return ResourceManager.GetString("Err_PDFReportFailed", resourceCulture);
            }
        }
        
        internal static string UI_PleaseWaitDuringPDFExport {
            get {
                return ResourceManager.GetString("UI_PleaseWaitDuringPDFExport", resourceCulture);
            }
        }
        
        internal static string Err_ProfilesDoNotMatchBlockedLogin {
            get {
                return ResourceManager.GetString("Err_ProfilesDoNotMatchBlockedLogin", resourceCulture);
            }
        }
        
        internal static string Msg_ReadOnlyAccessForProfile {
            get {
                return ResourceManager.GetString("Msg_ReadOnlyAccessForProfile", resourceCulture);
            }
        }
        
        internal static string UI_RunningBolusLabel {
            get {
                return ResourceManager.GetString("UI_RunningBolusLabel", resourceCulture);
            }
        }
        
        internal static string UI_GdprText {
            get {
                return ResourceManager.GetString("UI_GdprText", resourceCulture);
            }
        }
        
        internal static string UI_Continue {
            get {
                return ResourceManager.GetString("UI_Continue", resourceCulture);
            }
        }
        
        internal static string UI_Logout {
            get {
                return ResourceManager.GetString("UI_Logout", resourceCulture);
            }
        }
    }
}
