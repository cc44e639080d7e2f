#pragma warning disable 1591

namespace Valrolin.mylife.Apps.Resources.AppLanguage {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Klasse for sterkt innskrevet ressurs som blant annet kan brukes til å slå opp strenger for oversettelse o.a.
    /// </summary>
    // Denne klassen ble automatisk generert av StronglyTypedResourceBuilder
    // via et verktøy som ResGen eller Visual Studio. For å legge
    // til eller fjerne et medlem redigerer du .ResX-filen og kjører ResGen på nytt med
    // /str-alternativet, eller du bygger prosjektet på nytt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MylifeTranslation_nb_NO {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MylifeTranslation_nb_NO() {
        }
        
        /// <summary>
        ///   Viser den bufrede ResourceManager-forekomsten som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.nb-NO", typeof(MylifeTranslation_nb_NO).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyrer kulturen som brukes ved alle ressursoppslag
        ///   gjennom denne sterkt innskrevne ressursklassen.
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
        
        /// <summary>
        ///   Finner en lokalisert streng for Basal.
        /// </summary>
        internal static string Basal {
            get {
                return ResourceManager.GetString("Basal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BGUnit.
        /// </summary>
        internal static string BGUnit {
            get {
                return ResourceManager.GetString("BGUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BloodGlucose.
        /// </summary>
        internal static string BloodGlucose {
            get {
                return ResourceManager.GetString("BloodGlucose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Bolus.
        /// </summary>
        internal static string Bolus {
            get {
                return ResourceManager.GetString("Bolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Carbohydrates.
        /// </summary>
        internal static string Carbohydrates {
            get {
                return ResourceManager.GetString("Carbohydrates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for DataEntry.
        /// </summary>
        internal static string DataEntry {
            get {
                return ResourceManager.GetString("DataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Deutsch.
        /// </summary>
        internal static string Deutsch {
            get {
                return ResourceManager.GetString("Deutsch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for English.
        /// </summary>
        internal static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Exercise.
        /// </summary>
        internal static string Exercise {
            get {
                return ResourceManager.GetString("Exercise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for GoToBolusCalculatorView.
        /// </summary>
        internal static string GoToBolusCalculatorView {
            get {
                return ResourceManager.GetString("GoToBolusCalculatorView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for GoToDataEntryView.
        /// </summary>
        internal static string GoToDataEntryView {
            get {
                return ResourceManager.GetString("GoToDataEntryView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for GoToLastValuesView.
        /// </summary>
        internal static string GoToLastValuesView {
            get {
                return ResourceManager.GetString("GoToLastValuesView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for GoToSettingsView.
        /// </summary>
        internal static string GoToSettingsView {
            get {
                return ResourceManager.GetString("GoToSettingsView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LABEL_TEST.
        /// </summary>
        internal static string LABEL_TEST {
            get {
                return ResourceManager.GetString("LABEL_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastBloodGlucoseValue.
        /// </summary>
        internal static string LastBloodGlucoseValue {
            get {
                return ResourceManager.GetString("LastBloodGlucoseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastValues.
        /// </summary>
        internal static string LastValues {
            get {
                return ResourceManager.GetString("LastValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for mgdl.
        /// </summary>
        internal static string mgdl {
            get {
                return ResourceManager.GetString("mgdl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for mmolL.
        /// </summary>
        internal static string mmolL {
            get {
                return ResourceManager.GetString("mmolL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Nederlands.
        /// </summary>
        internal static string Nederlands {
            get {
                return ResourceManager.GetString("Nederlands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Val_BolusError.
        /// </summary>
        internal static string Val_BolusError {
            get {
                return ResourceManager.GetString("Val_BolusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Val_ValueOutOfRange.
        /// </summary>
        internal static string Val_ValueOutOfRange {
            get {
                return ResourceManager.GetString("Val_ValueOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for LastValue.
        /// </summary>
        internal static string LastValue {
            get {
                return ResourceManager.GetString("LastValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for GoToLogbookView.
        /// </summary>
        internal static string GoToLogbookView {
            get {
                return ResourceManager.GetString("GoToLogbookView", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for About.
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Dashboard.
        /// </summary>
        internal static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Feedback.
        /// </summary>
        internal static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Logbook.
        /// </summary>
        internal static string Logbook {
            get {
                return ResourceManager.GetString("Logbook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Manual.
        /// </summary>
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for PDFReport.
        /// </summary>
        internal static string PDFReport {
            get {
                return ResourceManager.GetString("PDFReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Settings.
        /// </summary>
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Statistic.
        /// </summary>
        internal static string Statistic {
            get {
                return ResourceManager.GetString("Statistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for TrendReport.
        /// </summary>
        internal static string TrendReport {
            get {
                return ResourceManager.GetString("TrendReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BGStatistics.
        /// </summary>
        internal static string BGStatistics {
            get {
                return ResourceManager.GetString("BGStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for DayStatistics.
        /// </summary>
        internal static string DayStatistics {
            get {
                return ResourceManager.GetString("DayStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for InsulinStatistics.
        /// </summary>
        internal static string InsulinStatistics {
            get {
                return ResourceManager.GetString("InsulinStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for CorrectionBolus.
        /// </summary>
        internal static string CorrectionBolus {
            get {
                return ResourceManager.GetString("CorrectionBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for IoB.
        /// </summary>
        internal static string IoB {
            get {
                return ResourceManager.GetString("IoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for MealBolus.
        /// </summary>
        internal static string MealBolus {
            get {
                return ResourceManager.GetString("MealBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SuggestedBolus.
        /// </summary>
        internal static string UI_SuggestedBolus {
            get {
                return ResourceManager.GetString("UI_SuggestedBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for CorrectionBolusHyphen.
        /// </summary>
        internal static string CorrectionBolusHyphen {
            get {
                return ResourceManager.GetString("CorrectionBolusHyphen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BolusCalculator.
        /// </summary>
        internal static string BolusCalculator {
            get {
                return ResourceManager.GetString("BolusCalculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for DateAndTimeTitle.
        /// </summary>
        internal static string DateAndTimeTitle {
            get {
                return ResourceManager.GetString("DateAndTimeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for April.
        /// </summary>
        internal static string April {
            get {
                return ResourceManager.GetString("April", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for August.
        /// </summary>
        internal static string August {
            get {
                return ResourceManager.GetString("August", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for December.
        /// </summary>
        internal static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for February.
        /// </summary>
        internal static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for January.
        /// </summary>
        internal static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for July.
        /// </summary>
        internal static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for June.
        /// </summary>
        internal static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for last14days.
        /// </summary>
        internal static string last14days {
            get {
                return ResourceManager.GetString("last14days", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for last24hours.
        /// </summary>
        internal static string last24hours {
            get {
                return ResourceManager.GetString("last24hours", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for last7days.
        /// </summary>
        internal static string last7days {
            get {
                return ResourceManager.GetString("last7days", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for lastMonth.
        /// </summary>
        internal static string lastMonth {
            get {
                return ResourceManager.GetString("lastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for March.
        /// </summary>
        internal static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for May.
        /// </summary>
        internal static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for November.
        /// </summary>
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for October.
        /// </summary>
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for September.
        /// </summary>
        internal static string September {
            get {
                return ResourceManager.GetString("September", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Today.
        /// </summary>
        internal static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Yesterday.
        /// </summary>
        internal static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Ok.
        /// </summary>
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for SetDate.
        /// </summary>
        internal static string SetDate {
            get {
                return ResourceManager.GetString("SetDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for SetDateAndTime.
        /// </summary>
        internal static string SetDateAndTime {
            get {
                return ResourceManager.GetString("SetDateAndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for CalculateBolus.
        /// </summary>
        internal static string CalculateBolus {
            get {
                return ResourceManager.GetString("CalculateBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Reset.
        /// </summary>
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for SaveToLogbook.
        /// </summary>
        internal static string SaveToLogbook {
            get {
                return ResourceManager.GetString("SaveToLogbook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for SuggestedBolusWithoutBG.
        /// </summary>
        internal static string SuggestedBolusWithoutBG {
            get {
                return ResourceManager.GetString("SuggestedBolusWithoutBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BasalPerHourUnit.
        /// </summary>
        internal static string BasalPerHourUnit {
            get {
                return ResourceManager.GetString("BasalPerHourUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for CurrentBasalRate.
        /// </summary>
        internal static string CurrentBasalRate {
            get {
                return ResourceManager.GetString("CurrentBasalRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for InsulinUnit.
        /// </summary>
        internal static string InsulinUnit {
            get {
                return ResourceManager.GetString("InsulinUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastBasalValue.
        /// </summary>
        internal static string LastBasalValue {
            get {
                return ResourceManager.GetString("LastBasalValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastCarbohydrates.
        /// </summary>
        internal static string LastCarbohydrates {
            get {
                return ResourceManager.GetString("LastCarbohydrates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastMyLifeCloudSynch.
        /// </summary>
        internal static string LastMyLifeCloudSynch {
            get {
                return ResourceManager.GetString("LastMyLifeCloudSynch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for LastGarvodorImport.
        /// </summary>
        internal static string LastGarvodorImport {
            get {
                return ResourceManager.GetString("LastGarvodorImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for BolusCalculationFormula.
        /// </summary>
        internal static string BolusCalculationFormula {
            get {
                return ResourceManager.GetString("BolusCalculationFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmAutoStop.
        /// </summary>
        internal static string AlarmAutoStop {
            get {
                return ResourceManager.GetString("AlarmAutoStop", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for AlarmBatteryEmpty.
        /// </summary>
        internal static string AlarmBatteryEmpty {
            get {
                return ResourceManager.GetString("AlarmBatteryEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmBatteryRejected.
        /// </summary>
        internal static string AlarmBatteryRejected {
            get {
                return ResourceManager.GetString("AlarmBatteryRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmBatteryRemoved.
        /// </summary>
        internal static string AlarmBatteryRemoved {
            get {
                return ResourceManager.GetString("AlarmBatteryRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmCartridgeEmpty.
        /// </summary>
        internal static string AlarmCartridgeEmpty {
            get {
                return ResourceManager.GetString("AlarmCartridgeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmLipoDischarged.
        /// </summary>
        internal static string AlarmLipoDischarged {
            get {
                return ResourceManager.GetString("AlarmLipoDischarged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmNoCartridge.
        /// </summary>
        internal static string AlarmNoCartridge {
            get {
                return ResourceManager.GetString("AlarmNoCartridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmOcclusion.
        /// </summary>
        internal static string AlarmOcclusion {
            get {
                return ResourceManager.GetString("AlarmOcclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_KEY.
        /// </summary>
        internal static string AlrmADV_KEY {
            get {
                return ResourceManager.GetString("AlrmADV_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_PUMP_AUTO_OFF.
        /// </summary>
        internal static string AlrmADV_PUMP_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_AUTO_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_PUMP_EXP1.
        /// </summary>
        internal static string AlrmADV_PUMP_EXP1 {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_EXP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_PUMP_EXP2.
        /// </summary>
        internal static string AlrmADV_PUMP_EXP2 {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_EXP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_PUMP_SUSPEND.
        /// </summary>
        internal static string AlrmADV_PUMP_SUSPEND {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_SUSPEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmADV_PUMP_VOL.
        /// </summary>
        internal static string AlrmADV_PUMP_VOL {
            get {
                return ResourceManager.GetString("AlrmADV_PUMP_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmEXP_WARNING.
        /// </summary>
        internal static string AlrmEXP_WARNING {
            get {
                return ResourceManager.GetString("AlrmEXP_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_CNFM_ERROR.
        /// </summary>
        internal static string AlrmHAZ_CNFM_ERROR {
            get {
                return ResourceManager.GetString("AlrmHAZ_CNFM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_CODE.
        /// </summary>
        internal static string AlrmHAZ_CODE {
            get {
                return ResourceManager.GetString("AlrmHAZ_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_COMM.
        /// </summary>
        internal static string AlrmHAZ_COMM {
            get {
                return ResourceManager.GetString("AlrmHAZ_COMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_EEPROM.
        /// </summary>
        internal static string AlrmHAZ_EEPROM {
            get {
                return ResourceManager.GetString("AlrmHAZ_EEPROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_FLASH.
        /// </summary>
        internal static string AlrmHAZ_FLASH {
            get {
                return ResourceManager.GetString("AlrmHAZ_FLASH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_ID.
        /// </summary>
        internal static string AlrmHAZ_ID {
            get {
                return ResourceManager.GetString("AlrmHAZ_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PDM_AUTO_OFF.
        /// </summary>
        internal static string AlrmHAZ_PDM_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmHAZ_PDM_AUTO_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_ACTIVATE.
        /// </summary>
        internal static string AlrmHAZ_PUMP_ACTIVATE {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_ACTIVATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_ALARM.
        /// </summary>
        internal static string AlrmHAZ_PUMP_ALARM {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_ALARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_AUTO_OFF.
        /// </summary>
        internal static string AlrmHAZ_PUMP_AUTO_OFF {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_AUTO_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_COMM.
        /// </summary>
        internal static string AlrmHAZ_PUMP_COMM {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_COMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_EXPIRED.
        /// </summary>
        internal static string AlrmHAZ_PUMP_EXPIRED {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_FAIL.
        /// </summary>
        internal static string AlrmHAZ_PUMP_FAIL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_OCCL.
        /// </summary>
        internal static string AlrmHAZ_PUMP_OCCL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_OCCL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_PUMP_VOL.
        /// </summary>
        internal static string AlrmHAZ_PUMP_VOL {
            get {
                return ResourceManager.GetString("AlrmHAZ_PUMP_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_QUEUE.
        /// </summary>
        internal static string AlrmHAZ_QUEUE {
            get {
                return ResourceManager.GetString("AlrmHAZ_QUEUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_RAM.
        /// </summary>
        internal static string AlrmHAZ_RAM {
            get {
                return ResourceManager.GetString("AlrmHAZ_RAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_REMOTE.
        /// </summary>
        internal static string AlrmHAZ_REMOTE {
            get {
                return ResourceManager.GetString("AlrmHAZ_REMOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_REMOTE_HW.
        /// </summary>
        internal static string AlrmHAZ_REMOTE_HW {
            get {
                return ResourceManager.GetString("AlrmHAZ_REMOTE_HW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_ROM.
        /// </summary>
        internal static string AlrmHAZ_ROM {
            get {
                return ResourceManager.GetString("AlrmHAZ_ROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_RTC_FAIL.
        /// </summary>
        internal static string AlrmHAZ_RTC_FAIL {
            get {
                return ResourceManager.GetString("AlrmHAZ_RTC_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_STACK.
        /// </summary>
        internal static string AlrmHAZ_STACK {
            get {
                return ResourceManager.GetString("AlrmHAZ_STACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlrmHAZ_SWTIMER.
        /// </summary>
        internal static string AlrmHAZ_SWTIMER {
            get {
                return ResourceManager.GetString("AlrmHAZ_SWTIMER", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for IndicationBasalProfileChanged.
        /// </summary>
        internal static string IndicationBasalProfileChanged {
            get {
                return ResourceManager.GetString("IndicationBasalProfileChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for IndicationBasalProfileXChanged.
        /// </summary>
        internal static string IndicationBasalProfileXChanged {
            get {
                return ResourceManager.GetString("IndicationBasalProfileXChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for IndicationBatteryRemoved.
        /// </summary>
        internal static string IndicationBatteryRemoved {
            get {
                return ResourceManager.GetString("IndicationBatteryRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for IndicationBolusStepChanged.
        /// </summary>
        internal static string IndicationBolusStepChanged {
            get {
                return ResourceManager.GetString("IndicationBolusStepChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CorrectionFactor.
        /// </summary>
        internal static string UI_CorrectionFactor {
            get {
                return ResourceManager.GetString("UI_CorrectionFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_EnteredBG.
        /// </summary>
        internal static string UI_EnteredBG {
            get {
                return ResourceManager.GetString("UI_EnteredBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ICRatio.
        /// </summary>
        internal static string UI_ICRatio {
            get {
                return ResourceManager.GetString("UI_ICRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TargetBG.
        /// </summary>
        internal static string UI_TargetBG {
            get {
                return ResourceManager.GetString("UI_TargetBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Marker.
        /// </summary>
        internal static string Marker {
            get {
                return ResourceManager.GetString("Marker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Notes.
        /// </summary>
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BasalEventDuration.
        /// </summary>
        internal static string Msg_BasalEventDuration {
            get {
                return ResourceManager.GetString("Msg_BasalEventDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_Bolus_CalculationDetails.
        /// </summary>
        internal static string Msg_Bolus_CalculationDetails {
            get {
                return ResourceManager.GetString("Msg_Bolus_CalculationDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_Bolus_ExtensionTime.
        /// </summary>
        internal static string Msg_Bolus_ExtensionTime {
            get {
                return ResourceManager.GetString("Msg_Bolus_ExtensionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_Bolus_ImmediatePortion.
        /// </summary>
        internal static string Msg_Bolus_ImmediatePortion {
            get {
                return ResourceManager.GetString("Msg_Bolus_ImmediatePortion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_DateChanged.
        /// </summary>
        internal static string Msg_DateChanged {
            get {
                return ResourceManager.GetString("Msg_DateChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_TimeChanged.
        /// </summary>
        internal static string Msg_TimeChanged {
            get {
                return ResourceManager.GetString("Msg_TimeChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_TotalDailyInsulin.
        /// </summary>
        internal static string Msg_TotalDailyInsulin {
            get {
                return ResourceManager.GetString("Msg_TotalDailyInsulin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BloodGlucoseValueType_HIGH.
        /// </summary>
        internal static string UI_BloodGlucoseValueType_HIGH {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseValueType_HIGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BloodGlucoseValueType_LOW.
        /// </summary>
        internal static string UI_BloodGlucoseValueType_LOW {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseValueType_LOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_gCarb.
        /// </summary>
        internal static string UI_Unit_gCarb {
            get {
                return ResourceManager.GetString("UI_Unit_gCarb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_MgDL.
        /// </summary>
        internal static string UI_Unit_MgDL {
            get {
                return ResourceManager.GetString("UI_Unit_MgDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_Minute.
        /// </summary>
        internal static string UI_Unit_Minute {
            get {
                return ResourceManager.GetString("UI_Unit_Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_MMolL.
        /// </summary>
        internal static string UI_Unit_MMolL {
            get {
                return ResourceManager.GetString("UI_Unit_MMolL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_Percent.
        /// </summary>
        internal static string UI_Unit_Percent {
            get {
                return ResourceManager.GetString("UI_Unit_Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_U.
        /// </summary>
        internal static string UI_Unit_U {
            get {
                return ResourceManager.GetString("UI_Unit_U", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_UnitPerHour.
        /// </summary>
        internal static string UI_Unit_UnitPerHour {
            get {
                return ResourceManager.GetString("UI_Unit_UnitPerHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BGUnit.
        /// </summary>
        internal static string UI_BGUnit {
            get {
                return ResourceManager.GetString("UI_BGUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CountryWithAsterisk.
        /// </summary>
        internal static string UI_CountryWithAsterisk {
            get {
                return ResourceManager.GetString("UI_CountryWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GeneralSettings.
        /// </summary>
        internal static string UI_GeneralSettings {
            get {
                return ResourceManager.GetString("UI_GeneralSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Language.
        /// </summary>
        internal static string UI_Language {
            get {
                return ResourceManager.GetString("UI_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PersonalData.
        /// </summary>
        internal static string UI_PersonalData {
            get {
                return ResourceManager.GetString("UI_PersonalData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Female.
        /// </summary>
        internal static string UI_Female {
            get {
                return ResourceManager.GetString("UI_Female", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Male.
        /// </summary>
        internal static string UI_Male {
            get {
                return ResourceManager.GetString("UI_Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ChangeCloudAccountPassword.
        /// </summary>
        internal static string UI_ChangeCloudAccountPassword {
            get {
                return ResourceManager.GetString("UI_ChangeCloudAccountPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CreateCloudAccount.
        /// </summary>
        internal static string UI_CreateCloudAccount {
            get {
                return ResourceManager.GetString("UI_CreateCloudAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CreateNewProile.
        /// </summary>
        internal static string UI_CreateNewProile {
            get {
                return ResourceManager.GetString("UI_CreateNewProile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DateOfBirth.
        /// </summary>
        internal static string UI_DateOfBirth {
            get {
                return ResourceManager.GetString("UI_DateOfBirth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeleteProfile.
        /// </summary>
        internal static string UI_DeleteProfile {
            get {
                return ResourceManager.GetString("UI_DeleteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_EmailAddress.
        /// </summary>
        internal static string UI_EmailAddress {
            get {
                return ResourceManager.GetString("UI_EmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_FirstNameWithAsterisk.
        /// </summary>
        internal static string UI_FirstNameWithAsterisk {
            get {
                return ResourceManager.GetString("UI_FirstNameWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Gender.
        /// </summary>
        internal static string UI_Gender {
            get {
                return ResourceManager.GetString("UI_Gender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastNameWithAsterisk.
        /// </summary>
        internal static string UI_LastNameWithAsterisk {
            get {
                return ResourceManager.GetString("UI_LastNameWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SignIn.
        /// </summary>
        internal static string UI_SignIn {
            get {
                return ResourceManager.GetString("UI_SignIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SignOut.
        /// </summary>
        internal static string UI_SignOut {
            get {
                return ResourceManager.GetString("UI_SignOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_UseMobileData.
        /// </summary>
        internal static string UI_UseMobileData {
            get {
                return ResourceManager.GetString("UI_UseMobileData", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_SuggestedBolusCalculator.
        /// </summary>
        internal static string UI_SuggestedBolusCalculator {
            get {
                return ResourceManager.GetString("UI_SuggestedBolusCalculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Alcohol.
        /// </summary>
        internal static string UI_Alcohol {
            get {
                return ResourceManager.GetString("UI_Alcohol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Exercise.
        /// </summary>
        internal static string UI_Exercise {
            get {
                return ResourceManager.GetString("UI_Exercise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Ketones.
        /// </summary>
        internal static string UI_Ketones {
            get {
                return ResourceManager.GetString("UI_Ketones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Menstruation.
        /// </summary>
        internal static string UI_Menstruation {
            get {
                return ResourceManager.GetString("UI_Menstruation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MissedBolus.
        /// </summary>
        internal static string UI_MissedBolus {
            get {
                return ResourceManager.GetString("UI_MissedBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MissedMeal.
        /// </summary>
        internal static string UI_MissedMeal {
            get {
                return ResourceManager.GetString("UI_MissedMeal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PostMeal.
        /// </summary>
        internal static string UI_PostMeal {
            get {
                return ResourceManager.GetString("UI_PostMeal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Prebedtime.
        /// </summary>
        internal static string UI_Prebedtime {
            get {
                return ResourceManager.GetString("UI_Prebedtime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PreMeal.
        /// </summary>
        internal static string UI_PreMeal {
            get {
                return ResourceManager.GetString("UI_PreMeal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Sickness.
        /// </summary>
        internal static string UI_Sickness {
            get {
                return ResourceManager.GetString("UI_Sickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SpecialEvent.
        /// </summary>
        internal static string UI_SpecialEvent {
            get {
                return ResourceManager.GetString("UI_SpecialEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Stress.
        /// </summary>
        internal static string UI_Stress {
            get {
                return ResourceManager.GetString("UI_Stress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Marker.
        /// </summary>
        internal static string UI_Marker {
            get {
                return ResourceManager.GetString("UI_Marker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AddTimeRange.
        /// </summary>
        internal static string UI_AddTimeRange {
            get {
                return ResourceManager.GetString("UI_AddTimeRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DurationOfInsulinActivity.
        /// </summary>
        internal static string UI_DurationOfInsulinActivity {
            get {
                return ResourceManager.GetString("UI_DurationOfInsulinActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_EndTime.
        /// </summary>
        internal static string UI_EndTime {
            get {
                return ResourceManager.GetString("UI_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_InsulinToCarbRatio.
        /// </summary>
        internal static string UI_InsulinToCarbRatio {
            get {
                return ResourceManager.GetString("UI_InsulinToCarbRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MaxBolusSuggestion.
        /// </summary>
        internal static string UI_MaxBolusSuggestion {
            get {
                return ResourceManager.GetString("UI_MaxBolusSuggestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MinBGForCalculation.
        /// </summary>
        internal static string UI_MinBGForCalculation {
            get {
                return ResourceManager.GetString("UI_MinBGForCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_StartTime.
        /// </summary>
        internal static string UI_StartTime {
            get {
                return ResourceManager.GetString("UI_StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SuggestedBolusCalcSettings.
        /// </summary>
        internal static string UI_SuggestedBolusCalcSettings {
            get {
                return ResourceManager.GetString("UI_SuggestedBolusCalcSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TargetBloodGlucose.
        /// </summary>
        internal static string UI_TargetBloodGlucose {
            get {
                return ResourceManager.GetString("UI_TargetBloodGlucose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_UnitHour.
        /// </summary>
        internal static string UI_UnitHour {
            get {
                return ResourceManager.GetString("UI_UnitHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_UseSuggestedBolusCalculator.
        /// </summary>
        internal static string UI_UseSuggestedBolusCalculator {
            get {
                return ResourceManager.GetString("UI_UseSuggestedBolusCalculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BloodGlucoseTargetRangeWithAsterisk.
        /// </summary>
        internal static string UI_BloodGlucoseTargetRangeWithAsterisk {
            get {
                return ResourceManager.GetString("UI_BloodGlucoseTargetRangeWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DiagnosisDate.
        /// </summary>
        internal static string UI_DiagnosisDate {
            get {
                return ResourceManager.GetString("UI_DiagnosisDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_HyperAboveWithAsterisk.
        /// </summary>
        internal static string UI_HyperAboveWithAsterisk {
            get {
                return ResourceManager.GetString("UI_HyperAboveWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_HypoBelowWithAsterisk.
        /// </summary>
        internal static string UI_HypoBelowWithAsterisk {
            get {
                return ResourceManager.GetString("UI_HypoBelowWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_InsulinShortActingInsulin.
        /// </summary>
        internal static string UI_InsulinShortActingInsulin {
            get {
                return ResourceManager.GetString("UI_InsulinShortActingInsulin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LongActingInsulin.
        /// </summary>
        internal static string UI_LongActingInsulin {
            get {
                return ResourceManager.GetString("UI_LongActingInsulin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NameOfPhysician.
        /// </summary>
        internal static string UI_NameOfPhysician {
            get {
                return ResourceManager.GetString("UI_NameOfPhysician", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Notes.
        /// </summary>
        internal static string UI_Notes {
            get {
                return ResourceManager.GetString("UI_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Therapy.
        /// </summary>
        internal static string UI_Therapy {
            get {
                return ResourceManager.GetString("UI_Therapy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TherapySettings.
        /// </summary>
        internal static string UI_TherapySettings {
            get {
                return ResourceManager.GetString("UI_TherapySettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TherapyWithAsterisk.
        /// </summary>
        internal static string UI_TherapyWithAsterisk {
            get {
                return ResourceManager.GetString("UI_TherapyWithAsterisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TypeOfDiabetes.
        /// </summary>
        internal static string UI_TypeOfDiabetes {
            get {
                return ResourceManager.GetString("UI_TypeOfDiabetes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DevicesManagement.
        /// </summary>
        internal static string UI_DevicesManagement {
            get {
                return ResourceManager.GetString("UI_DevicesManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeviceManagement.
        /// </summary>
        internal static string UI_DeviceManagement {
            get {
                return ResourceManager.GetString("UI_DeviceManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SwitchProfile.
        /// </summary>
        internal static string UI_SwitchProfile {
            get {
                return ResourceManager.GetString("UI_SwitchProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NotSet.
        /// </summary>
        internal static string UI_NotSet {
            get {
                return ResourceManager.GetString("UI_NotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CFUnitWithSlash.
        /// </summary>
        internal static string UI_CFUnitWithSlash {
            get {
                return ResourceManager.GetString("UI_CFUnitWithSlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Clock.
        /// </summary>
        internal static string UI_Clock {
            get {
                return ResourceManager.GetString("UI_Clock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeleteActiveDevice.
        /// </summary>
        internal static string UI_DeleteActiveDevice {
            get {
                return ResourceManager.GetString("UI_DeleteActiveDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GeneralErrorOccured.
        /// </summary>
        internal static string Msg_GeneralErrorOccured {
            get {
                return ResourceManager.GetString("Msg_GeneralErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ErrorLabel.
        /// </summary>
        internal static string UI_ErrorLabel {
            get {
                return ResourceManager.GetString("UI_ErrorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Active.
        /// </summary>
        internal static string UI_Active {
            get {
                return ResourceManager.GetString("UI_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Inactive.
        /// </summary>
        internal static string UI_Inactive {
            get {
                return ResourceManager.GetString("UI_Inactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeleteDevice.
        /// </summary>
        internal static string UI_DeleteDevice {
            get {
                return ResourceManager.GetString("UI_DeleteDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MakeActivePump.
        /// </summary>
        internal static string UI_MakeActivePump {
            get {
                return ResourceManager.GetString("UI_MakeActivePump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Cancel.
        /// </summary>
        internal static string UI_Cancel {
            get {
                return ResourceManager.GetString("UI_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeleteDeviceConfirmation.
        /// </summary>
        internal static string UI_DeleteDeviceConfirmation {
            get {
                return ResourceManager.GetString("UI_DeleteDeviceConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Back.
        /// </summary>
        internal static string UI_Back {
            get {
                return ResourceManager.GetString("UI_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Exit.
        /// </summary>
        internal static string UI_Exit {
            get {
                return ResourceManager.GetString("UI_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_CountryMayNotBeEmpty.
        /// </summary>
        internal static string Err_CountryMayNotBeEmpty {
            get {
                return ResourceManager.GetString("Err_CountryMayNotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_EmptyFields.
        /// </summary>
        internal static string Err_EmptyFields {
            get {
                return ResourceManager.GetString("Err_EmptyFields", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_SettingsWereChanged.
        /// </summary>
        internal static string UI_SettingsWereChanged {
            get {
                return ResourceManager.GetString("UI_SettingsWereChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_DateInFuture.
        /// </summary>
        internal static string ERR_DateInFuture {
            get {
                return ResourceManager.GetString("ERR_DateInFuture", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_EndMustBeforeStartTime.
        /// </summary>
        internal static string ERR_EndMustBeforeStartTime {
            get {
                return ResourceManager.GetString("ERR_EndMustBeforeStartTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_ErrorOccuredItemNotChanged.
        /// </summary>
        internal static string ERR_ErrorOccuredItemNotChanged {
            get {
                return ResourceManager.GetString("ERR_ErrorOccuredItemNotChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_TargetBGMissing.
        /// </summary>
        internal static string ERR_TargetBGMissing {
            get {
                return ResourceManager.GetString("ERR_TargetBGMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_TargetCFMissing.
        /// </summary>
        internal static string ERR_TargetCFMissing {
            get {
                return ResourceManager.GetString("ERR_TargetCFMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_TargetICRatioMissing.
        /// </summary>
        internal static string ERR_TargetICRatioMissing {
            get {
                return ResourceManager.GetString("ERR_TargetICRatioMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_HyperMustHigherUperBGRange.
        /// </summary>
        internal static string ERR_HyperMustHigherUperBGRange {
            get {
                return ResourceManager.GetString("ERR_HyperMustHigherUperBGRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_HypoMustBelowLowerBGRange.
        /// </summary>
        internal static string ERR_HypoMustBelowLowerBGRange {
            get {
                return ResourceManager.GetString("ERR_HypoMustBelowLowerBGRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_UpperBGRangeMustBeHigherThanLowerBGRange.
        /// </summary>
        internal static string ERR_UpperBGRangeMustBeHigherThanLowerBGRange {
            get {
                return ResourceManager.GetString("ERR_UpperBGRangeMustBeHigherThanLowerBGRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_BolusCalcBGValidation.
        /// </summary>
        internal static string ERR_BolusCalcBGValidation {
            get {
                return ResourceManager.GetString("ERR_BolusCalcBGValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_BolusCalcCarbsValidation.
        /// </summary>
        internal static string ERR_BolusCalcCarbsValidation {
            get {
                return ResourceManager.GetString("ERR_BolusCalcCarbsValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_CorrectionFactorSettingMissing.
        /// </summary>
        internal static string Err_CorrectionFactorSettingMissing {
            get {
                return ResourceManager.GetString("Err_CorrectionFactorSettingMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_ICRatioSettingMissing.
        /// </summary>
        internal static string Err_ICRatioSettingMissing {
            get {
                return ResourceManager.GetString("Err_ICRatioSettingMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_NoBolusCalcSettings.
        /// </summary>
        internal static string Err_NoBolusCalcSettings {
            get {
                return ResourceManager.GetString("Err_NoBolusCalcSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_TargetBGSettingMissing.
        /// </summary>
        internal static string Err_TargetBGSettingMissing {
            get {
                return ResourceManager.GetString("Err_TargetBGSettingMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ERRInsulinDuration.
        /// </summary>
        internal static string UI_ERRInsulinDuration {
            get {
                return ResourceManager.GetString("UI_ERRInsulinDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Val_InRangeFromTo.
        /// </summary>
        internal static string Val_InRangeFromTo {
            get {
                return ResourceManager.GetString("Val_InRangeFromTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Val_FieldHasNotValidValue.
        /// </summary>
        internal static string Val_FieldHasNotValidValue {
            get {
                return ResourceManager.GetString("Val_FieldHasNotValidValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CalcBolusWasNotSaved.
        /// </summary>
        internal static string UI_CalcBolusWasNotSaved {
            get {
                return ResourceManager.GetString("UI_CalcBolusWasNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DataEntryWereChanged.
        /// </summary>
        internal static string UI_DataEntryWereChanged {
            get {
                return ResourceManager.GetString("UI_DataEntryWereChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LowerLimitWithPeriods.
        /// </summary>
        internal static string UI_LowerLimitWithPeriods {
            get {
                return ResourceManager.GetString("UI_LowerLimitWithPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_UpperLimitWithPeriods.
        /// </summary>
        internal static string UI_UpperLimitWithPeriods {
            get {
                return ResourceManager.GetString("UI_UpperLimitWithPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Warning_Insulin_Duration_Short.
        /// </summary>
        internal static string UI_Warning_Insulin_Duration_Short {
            get {
                return ResourceManager.GetString("UI_Warning_Insulin_Duration_Short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_OK.
        /// </summary>
        internal static string UI_OK {
            get {
                return ResourceManager.GetString("UI_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AdjustedBolus.
        /// </summary>
        internal static string UI_AdjustedBolus {
            get {
                return ResourceManager.GetString("UI_AdjustedBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Val_EnteredBGToLowForCalculation.
        /// </summary>
        internal static string Val_EnteredBGToLowForCalculation {
            get {
                return ResourceManager.GetString("Val_EnteredBGToLowForCalculation", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for SuggestedBolus.
        /// </summary>
        internal static string SuggestedBolus {
            get {
                return ResourceManager.GetString("SuggestedBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for AlarmReusableError.
        /// </summary>
        internal static string AlarmReusableError {
            get {
                return ResourceManager.GetString("AlarmReusableError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for MSG_LastBolusConfirm.
        /// </summary>
        internal static string MSG_LastBolusConfirm {
            get {
                return ResourceManager.GetString("MSG_LastBolusConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_No.
        /// </summary>
        internal static string UI_No {
            get {
                return ResourceManager.GetString("UI_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Yes.
        /// </summary>
        internal static string UI_Yes {
            get {
                return ResourceManager.GetString("UI_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CalculateWithoutIoB.
        /// </summary>
        internal static string UI_CalculateWithoutIoB {
            get {
                return ResourceManager.GetString("UI_CalculateWithoutIoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastBolusInYourLogbook.
        /// </summary>
        internal static string UI_LastBolusInYourLogbook {
            get {
                return ResourceManager.GetString("UI_LastBolusInYourLogbook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastBolusIsRequired.
        /// </summary>
        internal static string UI_LastBolusIsRequired {
            get {
                return ResourceManager.GetString("UI_LastBolusIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusCalcDisclaimer.
        /// </summary>
        internal static string Msg_BolusCalcDisclaimer {
            get {
                return ResourceManager.GetString("Msg_BolusCalcDisclaimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BoluscalcNotEnabled.
        /// </summary>
        internal static string Msg_BoluscalcNotEnabled {
            get {
                return ResourceManager.GetString("Msg_BoluscalcNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_NoGarvodorActiveDevice.
        /// </summary>
        internal static string Msg_NoGarvodorActiveDevice {
            get {
                return ResourceManager.GetString("Msg_NoGarvodorActiveDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AreYouGoingToApplyNow.
        /// </summary>
        internal static string UI_AreYouGoingToApplyNow {
            get {
                return ResourceManager.GetString("UI_AreYouGoingToApplyNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NoSaveOnlyCarbs.
        /// </summary>
        internal static string UI_NoSaveOnlyCarbs {
            get {
                return ResourceManager.GetString("UI_NoSaveOnlyCarbs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SavesBolusToLogbook.
        /// </summary>
        internal static string UI_SavesBolusToLogbook {
            get {
                return ResourceManager.GetString("UI_SavesBolusToLogbook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusExceedsMaximum.
        /// </summary>
        internal static string Msg_BolusExceedsMaximum {
            get {
                return ResourceManager.GetString("Msg_BolusExceedsMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Insulin.
        /// </summary>
        internal static string UI_Insulin {
            get {
                return ResourceManager.GetString("UI_Insulin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_ValuesSaved.
        /// </summary>
        internal static string Msg_ValuesSaved {
            get {
                return ResourceManager.GetString("Msg_ValuesSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_EmailNotValid.
        /// </summary>
        internal static string Err_EmailNotValid {
            get {
                return ResourceManager.GetString("Err_EmailNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_WaitDuringImportCloud.
        /// </summary>
        internal static string Msg_WaitDuringImportCloud {
            get {
                return ResourceManager.GetString("Msg_WaitDuringImportCloud", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Distributor.
        /// </summary>
        internal static string UI_Distributor {
            get {
                return ResourceManager.GetString("UI_Distributor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_EmailWithColon.
        /// </summary>
        internal static string UI_EmailWithColon {
            get {
                return ResourceManager.GetString("UI_EmailWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_FaxWithColon.
        /// </summary>
        internal static string UI_FaxWithColon {
            get {
                return ResourceManager.GetString("UI_FaxWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LegalInformation.
        /// </summary>
        internal static string UI_LegalInformation {
            get {
                return ResourceManager.GetString("UI_LegalInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ManufacturedFor.
        /// </summary>
        internal static string UI_ManufacturedFor {
            get {
                return ResourceManager.GetString("UI_ManufacturedFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Manufacturer.
        /// </summary>
        internal static string UI_Manufacturer {
            get {
                return ResourceManager.GetString("UI_Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PhoneWithColon.
        /// </summary>
        internal static string UI_PhoneWithColon {
            get {
                return ResourceManager.GetString("UI_PhoneWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_App.
        /// </summary>
        internal static string UI_App {
            get {
                return ResourceManager.GetString("UI_App", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_ValuesSavedToLogbook.
        /// </summary>
        internal static string Msg_ValuesSavedToLogbook {
            get {
                return ResourceManager.GetString("Msg_ValuesSavedToLogbook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LoadData.
        /// </summary>
        internal static string UI_LoadData {
            get {
                return ResourceManager.GetString("UI_LoadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NoBolusFoundWantEnter.
        /// </summary>
        internal static string UI_NoBolusFoundWantEnter {
            get {
                return ResourceManager.GetString("UI_NoBolusFoundWantEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_TargetSlotsNotSet.
        /// </summary>
        internal static string ERR_TargetSlotsNotSet {
            get {
                return ResourceManager.GetString("ERR_TargetSlotsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeviceIsNowActiveDevice.
        /// </summary>
        internal static string UI_DeviceIsNowActiveDevice {
            get {
                return ResourceManager.GetString("UI_DeviceIsNowActiveDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PumpHasBeenDeleted.
        /// </summary>
        internal static string UI_PumpHasBeenDeleted {
            get {
                return ResourceManager.GetString("UI_PumpHasBeenDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_MinBGValueEmpty.
        /// </summary>
        internal static string Err_MinBGValueEmpty {
            get {
                return ResourceManager.GetString("Err_MinBGValueEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_AdditionalInfo.
        /// </summary>
        internal static string UI_AdditionalInfo {
            get {
                return ResourceManager.GetString("UI_AdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastBolus.
        /// </summary>
        internal static string UI_LastBolus {
            get {
                return ResourceManager.GetString("UI_LastBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_NoInput.
        /// </summary>
        internal static string Err_BolusCalculator_Error_NoInput {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_NoInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_BG_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_BG_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_BG_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_Carbs_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_Carbs_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_Carbs_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_IOB_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_IOB_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_IOB_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_BG_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_BG_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_BG_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_Carbs_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_Carbs_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_Carbs_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_IOB_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_IOB_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_IOB_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_TargetBG_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_TargetBG_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_TargetBG_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_TargetBG_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_TargetBG_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_TargetBG_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_CorrectionFactor_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_CorrectionFactor_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_CorrectionFactor_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_CorrectionFactor_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_CorrectionFactor_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_CorrectionFactor_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_ICRatio_Low.
        /// </summary>
        internal static string Err_BolusCalculator_Error_ICRatio_Low {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_ICRatio_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BolusCalculator_Error_ICRatio_High.
        /// </summary>
        internal static string Err_BolusCalculator_Error_ICRatio_High {
            get {
                return ResourceManager.GetString("Err_BolusCalculator_Error_ICRatio_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusCalculator_NoIOB.
        /// </summary>
        internal static string Msg_BolusCalculator_NoIOB {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoIOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusCalculator_NoBloodGlucose.
        /// </summary>
        internal static string Msg_BolusCalculator_NoBloodGlucose {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoBloodGlucose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CalculateNewBolus.
        /// </summary>
        internal static string UI_CalculateNewBolus {
            get {
                return ResourceManager.GetString("UI_CalculateNewBolus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Value.
        /// </summary>
        internal static string UI_Value {
            get {
                return ResourceManager.GetString("UI_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_YourRecentCalculationWas.
        /// </summary>
        internal static string UI_YourRecentCalculationWas {
            get {
                return ResourceManager.GetString("UI_YourRecentCalculationWas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DontImport.
        /// </summary>
        internal static string UI_DontImport {
            get {
                return ResourceManager.GetString("UI_DontImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ImportGarvodor.
        /// </summary>
        internal static string UI_ImportGarvodor {
            get {
                return ResourceManager.GetString("UI_ImportGarvodor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PleaseMakeSureBluetoothOnGarvodor.
        /// </summary>
        internal static string UI_PleaseMakeSureBluetoothOnGarvodor {
            get {
                return ResourceManager.GetString("UI_PleaseMakeSureBluetoothOnGarvodor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SearchingYourGarvodor.
        /// </summary>
        internal static string UI_SearchingYourGarvodor {
            get {
                return ResourceManager.GetString("UI_SearchingYourGarvodor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvodorReadoutMessage.
        /// </summary>
        internal static string UI_GarvodorReadoutMessage {
            get {
                return ResourceManager.GetString("UI_GarvodorReadoutMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ImportingDataFromGarvodor.
        /// </summary>
        internal static string UI_ImportingDataFromGarvodor {
            get {
                return ResourceManager.GetString("UI_ImportingDataFromGarvodor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_InfusionSetChange.
        /// </summary>
        internal static string UI_InfusionSetChange {
            get {
                return ResourceManager.GetString("UI_InfusionSetChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SRS_6806_SuccessfullyImported.
        /// </summary>
        internal static string UI_SRS_6806_SuccessfullyImported {
            get {
                return ResourceManager.GetString("UI_SRS_6806_SuccessfullyImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SRS_6822_ImportFailed.
        /// </summary>
        internal static string UI_SRS_6822_ImportFailed {
            get {
                return ResourceManager.GetString("UI_SRS_6822_ImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_NoIobAndBG.
        /// </summary>
        internal static string Msg_NoIobAndBG {
            get {
                return ResourceManager.GetString("Msg_NoIobAndBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Avatar.
        /// </summary>
        internal static string UI_Avatar {
            get {
                return ResourceManager.GetString("UI_Avatar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AvatarSelection.
        /// </summary>
        internal static string UI_AvatarSelection {
            get {
                return ResourceManager.GetString("UI_AvatarSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Max3Markers.
        /// </summary>
        internal static string UI_Max3Markers {
            get {
                return ResourceManager.GetString("UI_Max3Markers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Delete.
        /// </summary>
        internal static string UI_Delete {
            get {
                return ResourceManager.GetString("UI_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DoYouWantToDeleteProfile.
        /// </summary>
        internal static string UI_DoYouWantToDeleteProfile {
            get {
                return ResourceManager.GetString("UI_DoYouWantToDeleteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_ReadingOutPump.
        /// </summary>
        internal static string Err_ReadingOutPump {
            get {
                return ResourceManager.GetString("Err_ReadingOutPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_GarvodorImport_CRC32Failed.
        /// </summary>
        internal static string Err_GarvodorImport_CRC32Failed {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_CRC32Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_GarvodorImport_MasterSoftwareVersionNotSupported.
        /// </summary>
        internal static string Err_GarvodorImport_MasterSoftwareVersionNotSupported {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_MasterSoftwareVersionNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_GarvodorImport_SupervisorSoftwareVersionNotSupported.
        /// </summary>
        internal static string Err_GarvodorImport_SupervisorSoftwareVersionNotSupported {
            get {
                return ResourceManager.GetString("Err_GarvodorImport_SupervisorSoftwareVersionNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for NotSpecified.
        /// </summary>
        internal static string NotSpecified {
            get {
                return ResourceManager.GetString("NotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_WhenReadingFromDevice.
        /// </summary>
        internal static string Err_WhenReadingFromDevice {
            get {
                return ResourceManager.GetString("Err_WhenReadingFromDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusCalculator_NoBloodGlucose_Popup.
        /// </summary>
        internal static string Msg_BolusCalculator_NoBloodGlucose_Popup {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoBloodGlucose_Popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_BolusCalculator_NoIOB_Popup.
        /// </summary>
        internal static string Msg_BolusCalculator_NoIOB_Popup {
            get {
                return ResourceManager.GetString("Msg_BolusCalculator_NoIOB_Popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_NoIobAndBG_Popup.
        /// </summary>
        internal static string Msg_NoIobAndBG_Popup {
            get {
                return ResourceManager.GetString("Msg_NoIobAndBG_Popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupLocalAccount.
        /// </summary>
        internal static string UI_SetupLocalAccount {
            get {
                return ResourceManager.GetString("UI_SetupLocalAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupLoginToCloudAccount.
        /// </summary>
        internal static string UI_SetupLoginToCloudAccount {
            get {
                return ResourceManager.GetString("UI_SetupLoginToCloudAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupNewCloudAccount.
        /// </summary>
        internal static string UI_SetupNewCloudAccount {
            get {
                return ResourceManager.GetString("UI_SetupNewCloudAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupSetupNow.
        /// </summary>
        internal static string UI_SetupSetupNow {
            get {
                return ResourceManager.GetString("UI_SetupSetupNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupWelcome.
        /// </summary>
        internal static string UI_SetupWelcome {
            get {
                return ResourceManager.GetString("UI_SetupWelcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupBolusCalcNotActivated.
        /// </summary>
        internal static string UI_SetupBolusCalcNotActivated {
            get {
                return ResourceManager.GetString("UI_SetupBolusCalcNotActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupSelectAccountType.
        /// </summary>
        internal static string UI_SetupSelectAccountType {
            get {
                return ResourceManager.GetString("UI_SetupSelectAccountType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AddGarvodor.
        /// </summary>
        internal static string UI_AddGarvodor {
            get {
                return ResourceManager.GetString("UI_AddGarvodor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_MaxProfileAmountReached.
        /// </summary>
        internal static string UI_MaxProfileAmountReached {
            get {
                return ResourceManager.GetString("UI_MaxProfileAmountReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupAddGarvodorText.
        /// </summary>
        internal static string UI_SetupAddGarvodorText {
            get {
                return ResourceManager.GetString("UI_SetupAddGarvodorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupCompleted.
        /// </summary>
        internal static string UI_SetupCompleted {
            get {
                return ResourceManager.GetString("UI_SetupCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_SetupUseAppNow.
        /// </summary>
        internal static string UI_SetupUseAppNow {
            get {
                return ResourceManager.GetString("UI_SetupUseAppNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Skip.
        /// </summary>
        internal static string UI_Skip {
            get {
                return ResourceManager.GetString("UI_Skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AboveTargetAbsoluteNumber.
        /// </summary>
        internal static string UI_AboveTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_AboveTargetAbsoluteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AvBG.
        /// </summary>
        internal static string UI_AvBG {
            get {
                return ResourceManager.GetString("UI_AvBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AvReadingsDay.
        /// </summary>
        internal static string UI_AvReadingsDay {
            get {
                return ResourceManager.GetString("UI_AvReadingsDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BelowTargetAbsoluteNumber.
        /// </summary>
        internal static string UI_BelowTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_BelowTargetAbsoluteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_HyperAbsoluteNumber.
        /// </summary>
        internal static string UI_HyperAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_HyperAbsoluteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_HypoAbsoluteNumber.
        /// </summary>
        internal static string UI_HypoAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_HypoAbsoluteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Median.
        /// </summary>
        internal static string UI_Median {
            get {
                return ResourceManager.GetString("UI_Median", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NumberOfReadings.
        /// </summary>
        internal static string UI_NumberOfReadings {
            get {
                return ResourceManager.GetString("UI_NumberOfReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_StandardDeviation.
        /// </summary>
        internal static string UI_StandardDeviation {
            get {
                return ResourceManager.GetString("UI_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_WithinTargetAbsoluteNumber.
        /// </summary>
        internal static string UI_WithinTargetAbsoluteNumber {
            get {
                return ResourceManager.GetString("UI_WithinTargetAbsoluteNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_Readings.
        /// </summary>
        internal static string UI_Readings {
            get {
                return ResourceManager.GetString("UI_Readings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AboveTarget.
        /// </summary>
        internal static string UI_AboveTarget {
            get {
                return ResourceManager.GetString("UI_AboveTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BelowTarget.
        /// </summary>
        internal static string UI_BelowTarget {
            get {
                return ResourceManager.GetString("UI_BelowTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_WithinTarget.
        /// </summary>
        internal static string UI_WithinTarget {
            get {
                return ResourceManager.GetString("UI_WithinTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Country.
        /// </summary>
        internal static string UI_Country {
            get {
                return ResourceManager.GetString("UI_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CreateMylifeAccount.
        /// </summary>
        internal static string UI_CreateMylifeAccount {
            get {
                return ResourceManager.GetString("UI_CreateMylifeAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_FirstName.
        /// </summary>
        internal static string UI_FirstName {
            get {
                return ResourceManager.GetString("UI_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastName.
        /// </summary>
        internal static string UI_LastName {
            get {
                return ResourceManager.GetString("UI_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Password.
        /// </summary>
        internal static string UI_Password {
            get {
                return ResourceManager.GetString("UI_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PasswordConfirm.
        /// </summary>
        internal static string UI_PasswordConfirm {
            get {
                return ResourceManager.GetString("UI_PasswordConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AddDevice.
        /// </summary>
        internal static string UI_AddDevice {
            get {
                return ResourceManager.GetString("UI_AddDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Add_GarvoDor.
        /// </summary>
        internal static string UI_Add_GarvoDor {
            get {
                return ResourceManager.GetString("UI_Add_GarvoDor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BasalPerDayTotalAmount.
        /// </summary>
        internal static string UI_BasalPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_BasalPerDayTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_BolusPerDayTotalAmount.
        /// </summary>
        internal static string UI_BolusPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_BolusPerDayTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CarbsPerDayTotalAmount.
        /// </summary>
        internal static string UI_CarbsPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_CarbsPerDayTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_InsulinPerDayTotalAmount.
        /// </summary>
        internal static string UI_InsulinPerDayTotalAmount {
            get {
                return ResourceManager.GetString("UI_InsulinPerDayTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_AGBCouldNotBeLoaded.
        /// </summary>
        internal static string UI_AGBCouldNotBeLoaded {
            get {
                return ResourceManager.GetString("UI_AGBCouldNotBeLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ConfimAGB.
        /// </summary>
        internal static string UI_ConfimAGB {
            get {
                return ResourceManager.GetString("UI_ConfimAGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Confirm.
        /// </summary>
        internal static string UI_Confirm {
            get {
                return ResourceManager.GetString("UI_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ConfirmNonSensitiveDataProcession.
        /// </summary>
        internal static string UI_ConfirmNonSensitiveDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmNonSensitiveDataProcession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ConfirmSensitiveDataProcession.
        /// </summary>
        internal static string UI_ConfirmSensitiveDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmSensitiveDataProcession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ConfirmDataProcession.
        /// </summary>
        internal static string UI_ConfirmDataProcession {
            get {
                return ResourceManager.GetString("UI_ConfirmDataProcession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PrivacyCouldNotBeLoaded.
        /// </summary>
        internal static string UI_PrivacyCouldNotBeLoaded {
            get {
                return ResourceManager.GetString("UI_PrivacyCouldNotBeLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GoToBolusCalcLink.
        /// </summary>
        internal static string UI_GoToBolusCalcLink {
            get {
                return ResourceManager.GetString("UI_GoToBolusCalcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeleteOnlineAccountOnline.
        /// </summary>
        internal static string UI_DeleteOnlineAccountOnline {
            get {
                return ResourceManager.GetString("UI_DeleteOnlineAccountOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ErrorDuringDeleteProfile.
        /// </summary>
        internal static string UI_ErrorDuringDeleteProfile {
            get {
                return ResourceManager.GetString("UI_ErrorDuringDeleteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NoConnectionToServer.
        /// </summary>
        internal static string UI_NoConnectionToServer {
            get {
                return ResourceManager.GetString("UI_NoConnectionToServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_PasswordsDontMatch.
        /// </summary>
        internal static string ERR_PasswordsDontMatch {
            get {
                return ResourceManager.GetString("ERR_PasswordsDontMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_PleaseFillAllFields.
        /// </summary>
        internal static string ERR_PleaseFillAllFields {
            get {
                return ResourceManager.GetString("ERR_PleaseFillAllFields", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvoDor_Not_Found.
        /// </summary>
        internal static string Msg_GarvoDor_Not_Found {
            get {
                return ResourceManager.GetString("Msg_GarvoDor_Not_Found", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Msg_EmailActivationLinkSend.
        /// </summary>
        internal static string Msg_EmailActivationLinkSend {
            get {
                return ResourceManager.GetString("Msg_EmailActivationLinkSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_IntroductionTour.
        /// </summary>
        internal static string UI_IntroductionTour {
            get {
                return ResourceManager.GetString("UI_IntroductionTour", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_AppIsBlocked.
        /// </summary>
        internal static string UI_AppIsBlocked {
            get {
                return ResourceManager.GetString("UI_AppIsBlocked", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_UpdateNow.
        /// </summary>
        internal static string UI_UpdateNow {
            get {
                return ResourceManager.GetString("UI_UpdateNow", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_ChangePassword.
        /// </summary>
        internal static string UI_ChangePassword {
            get {
                return ResourceManager.GetString("UI_ChangePassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_NewPassword.
        /// </summary>
        internal static string UI_NewPassword {
            get {
                return ResourceManager.GetString("UI_NewPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_OldPassword.
        /// </summary>
        internal static string UI_OldPassword {
            get {
                return ResourceManager.GetString("UI_OldPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_RepeatNewPassword.
        /// </summary>
        internal static string UI_RepeatNewPassword {
            get {
                return ResourceManager.GetString("UI_RepeatNewPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_ReadDataGarvodorText.
        /// </summary>
        internal static string UI_ReadDataGarvodorText {
            get {
                return ResourceManager.GetString("UI_ReadDataGarvodorText", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_ReadDataGarvodorTitle.
        /// </summary>
        internal static string UI_ReadDataGarvodorTitle {
            get {
                return ResourceManager.GetString("UI_ReadDataGarvodorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvodorImportNotCompleted.
        /// </summary>
        internal static string UI_GarvodorImportNotCompleted {
            get {
                return ResourceManager.GetString("UI_GarvodorImportNotCompleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvodorImportSuccess.
        /// </summary>
        internal static string UI_GarvodorImportSuccess {
            get {
                return ResourceManager.GetString("UI_GarvodorImportSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_Close.
        /// </summary>
        internal static string UI_Close {
            get {
                return ResourceManager.GetString("UI_Close", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_PleaseLetTheSystemCheckUpdates.
        /// </summary>
        internal static string UI_PleaseLetTheSystemCheckUpdates {
            get {
                return ResourceManager.GetString("UI_PleaseLetTheSystemCheckUpdates", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_UpdateIsAvailable.
        /// </summary>
        internal static string UI_UpdateIsAvailable {
            get {
                return ResourceManager.GetString("UI_UpdateIsAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_PasswordChanged.
        /// </summary>
        internal static string UI_PasswordChanged {
            get {
                return ResourceManager.GetString("UI_PasswordChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for MSG_ResetEmailSend.
        /// </summary>
        internal static string MSG_ResetEmailSend {
            get {
                return ResourceManager.GetString("MSG_ResetEmailSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for ERR_CloudConnectionFailed.
        /// </summary>
        internal static string ERR_CloudConnectionFailed {
            get {
                return ResourceManager.GetString("ERR_CloudConnectionFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Val_PleaseChooseAvatar.
        /// </summary>
        internal static string Val_PleaseChooseAvatar {
            get {
                return ResourceManager.GetString("Val_PleaseChooseAvatar", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_NoDataToDisplay.
        /// </summary>
        internal static string UI_NoDataToDisplay {
            get {
                return ResourceManager.GetString("UI_NoDataToDisplay", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_ChangePasswordHeader.
        /// </summary>
        internal static string UI_ChangePasswordHeader {
            get {
                return ResourceManager.GetString("UI_ChangePasswordHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_KeepApp.
        /// </summary>
        internal static string UI_KeepApp {
            get {
                return ResourceManager.GetString("UI_KeepApp", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_MylifeCloud.
        /// </summary>
        internal static string UI_MylifeCloud {
            get {
                return ResourceManager.GetString("UI_MylifeCloud", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_PersonalDataOnlineLocalMismatch.
        /// </summary>
        internal static string UI_PersonalDataOnlineLocalMismatch {
            get {
                return ResourceManager.GetString("UI_PersonalDataOnlineLocalMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_DoYouWantToDeleteEvent.
        /// </summary>
        internal static string Msg_DoYouWantToDeleteEvent {
            get {
                return ResourceManager.GetString("Msg_DoYouWantToDeleteEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_EnableBluetooth.
        /// </summary>
        internal static string UI_EnableBluetooth {
            get {
                return ResourceManager.GetString("UI_EnableBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_DeviceList_Dialog_Title.
        /// </summary>
        internal static string UI_DeviceList_Dialog_Title
        {
            get
            {
                return ResourceManager.GetString("UI_DeviceList_Dialog_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_Zeitpunkt.
        /// </summary>
        internal static string UI_Zeitpunkt
        {
            get
            {
                return ResourceManager.GetString("UI_Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_NewPWEqualsOld.
        /// </summary>
        internal static string Err_NewPWEqualsOld {
            get {
                return ResourceManager.GetString("Err_NewPWEqualsOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_SendProfileFailed.
        /// </summary>
        internal static string Err_SendProfileFailed {
            get {
                return ResourceManager.GetString("Err_SendProfileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_EmailTwiceInUse.
        /// </summary>
        internal static string ERR_EmailTwiceInUse {
            get {
                return ResourceManager.GetString("ERR_EmailTwiceInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PenMDI.
        /// </summary>
        internal static string UI_PenMDI {
            get {
                return ResourceManager.GetString("UI_PenMDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PumpCSII.
        /// </summary>
        internal static string UI_PumpCSII {
            get {
                return ResourceManager.GetString("UI_PumpCSII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvodorAlreadyExists.
        /// </summary>
        internal static string Msg_GarvodorAlreadyExists {
            get {
                return ResourceManager.GetString("Msg_GarvodorAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvodorTimeWarning.
        /// </summary>
        internal static string Msg_GarvodorTimeWarning {
            get {
                return ResourceManager.GetString("Msg_GarvodorTimeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TimeExceededCancel.
        /// </summary>
        internal static string UI_TimeExceededCancel {
            get {
                return ResourceManager.GetString("UI_TimeExceededCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TimeExceededImport.
        /// </summary>
        internal static string UI_TimeExceededImport {
            get {
                return ResourceManager.GetString("UI_TimeExceededImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvodorReadoutCancel.
        /// </summary>
        internal static string UI_GarvodorReadoutCancel {
            get {
                return ResourceManager.GetString("UI_GarvodorReadoutCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastSyncSuccessfull.
        /// </summary>
        internal static string UI_LastSyncSuccessfull {
            get {
                return ResourceManager.GetString("UI_LastSyncSuccessfull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastSyncUnSuccessfull.
        /// </summary>
        internal static string UI_LastSyncUnSuccessfull {
            get {
                return ResourceManager.GetString("UI_LastSyncUnSuccessfull", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Err_NoPatientInCloudProfile.
        /// </summary>
        internal static string Err_NoPatientInCloudProfile
        {
            get
            {
                return ResourceManager.GetString("Err_NoPatientInCloudProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Err_ErrorDuringTimeslotCreation.
        /// </summary>
        internal static string Err_ErrorDuringTimeslotCreation
        {
            get
            {
                return ResourceManager.GetString("Err_ErrorDuringTimeslotCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_LastTimeslotCanNotBeDeleted.
        /// </summary>
        internal static string Err_LastTimeslotCanNotBeDeleted
        {
            get
            {
                return ResourceManager.GetString("Err_LastTimeslotCanNotBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_TooManyTimeslots.
        /// </summary>
        internal static string Err_TooManyTimeslots
        {
            get
            {
                return ResourceManager.GetString("Err_TooManyTimeslots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Gestation.
        /// </summary>
        internal static string UI_Gestation {
            get {
                return ResourceManager.GetString("UI_Gestation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Login.
        /// </summary>
        internal static string UI_Login {
            get {
                return ResourceManager.GetString("UI_Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Other.
        /// </summary>
        internal static string UI_Other {
            get {
                return ResourceManager.GetString("UI_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Type1.
        /// </summary>
        internal static string UI_Type1 {
            get {
                return ResourceManager.GetString("UI_Type1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Type2.
        /// </summary>
        internal static string UI_Type2 {
            get {
                return ResourceManager.GetString("UI_Type2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LoginConfirm.
        /// </summary>
        internal static string UI_LoginConfirm {
            get {
                return ResourceManager.GetString("UI_LoginConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_AutomaticSyncDataCorrupted.
        /// </summary>
        internal static string Err_AutomaticSyncDataCorrupted {
            get {
                return ResourceManager.GetString("Err_AutomaticSyncDataCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_AutomaticSyncSuccessfull.
        /// </summary>
        internal static string Msg_AutomaticSyncSuccessfull {
            get {
                return ResourceManager.GetString("Msg_AutomaticSyncSuccessfull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_AutomaticSyncTimeout.
        /// </summary>
        internal static string ERR_AutomaticSyncTimeout {
            get {
                return ResourceManager.GetString("ERR_AutomaticSyncTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastSyncNever.
        /// </summary>
        internal static string UI_LastSyncNever {
            get {
                return ResourceManager.GetString("UI_LastSyncNever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_NotLoggedInDialogLabel.
        /// </summary>
        internal static string UI_NotLoggedInDialogLabel {
            get {
                return ResourceManager.GetString("UI_NotLoggedInDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_EnclosingTimeslotNotRemoved.
        /// </summary>
        internal static string Err_EnclosingTimeslotNotRemoved {
            get {
                return ResourceManager.GetString("Err_EnclosingTimeslotNotRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_AutoSyncCommonSyncError.
        /// </summary>
        internal static string Err_AutoSyncCommonSyncError {
            get {
                return ResourceManager.GetString("Err_AutoSyncCommonSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ResetPassword.
        /// </summary>
        internal static string UI_ResetPassword {
            get {
                return ResourceManager.GetString("UI_ResetPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_StorePassword.
        /// </summary>
        internal static string UI_StorePassword {
            get {
                return ResourceManager.GetString("UI_StorePassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Retry.
        /// </summary>
        internal static string UI_Retry {
            get {
                return ResourceManager.GetString("UI_Retry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ResultWithColon.
        /// </summary>
        internal static string UI_ResultWithColon {
            get {
                return ResourceManager.GetString("UI_ResultWithColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for ERR_DateOfBirthIsNull.
        /// </summary>
        internal static string ERR_DateOfBirthIsNull {
            get {
                return ResourceManager.GetString("ERR_DateOfBirthIsNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_AuthenticationFailure.
        /// </summary>
        internal static string Err_AuthenticationFailure {
            get {
                return ResourceManager.GetString("Err_AuthenticationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_Authorization.
        /// </summary>
        internal static string Err_Authorization {
            get {
                return ResourceManager.GetString("Err_Authorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_BlockedVersion.
        /// </summary>
        internal static string Err_BlockedVersion {
            get {
                return ResourceManager.GetString("Err_BlockedVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_Client.
        /// </summary>
        internal static string Err_Client {
            get {
                return ResourceManager.GetString("Err_Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_CountryNotAccepted.
        /// </summary>
        internal static string Err_CountryNotAccepted {
            get {
                return ResourceManager.GetString("Err_CountryNotAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_FieldCanNotBeEmpty.
        /// </summary>
        internal static string Err_FieldCanNotBeEmpty {
            get {
                return ResourceManager.GetString("Err_FieldCanNotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_FieldValueNotAllowed.
        /// </summary>
        internal static string Err_FieldValueNotAllowed {
            get {
                return ResourceManager.GetString("Err_FieldValueNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_LoginAlreadyExisting.
        /// </summary>
        internal static string Err_LoginAlreadyExisting {
            get {
                return ResourceManager.GetString("Err_LoginAlreadyExisting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_NoSuchAccount.
        /// </summary>
        internal static string Err_NoSuchAccount {
            get {
                return ResourceManager.GetString("Err_NoSuchAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_NoSuchAuchToken.
        /// </summary>
        internal static string Err_NoSuchAuchToken {
            get {
                return ResourceManager.GetString("Err_NoSuchAuchToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_NoSuchVersion.
        /// </summary>
        internal static string Err_NoSuchVersion {
            get {
                return ResourceManager.GetString("Err_NoSuchVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_PasswordNotAccordingToPolicy.
        /// </summary>
        internal static string Err_PasswordNotAccordingToPolicy {
            get {
                return ResourceManager.GetString("Err_PasswordNotAccordingToPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_SurgeryNotPermittedPlatform.
        /// </summary>
        internal static string Err_SurgeryNotPermittedPlatform {
            get {
                return ResourceManager.GetString("Err_SurgeryNotPermittedPlatform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_UnknownFault.
        /// </summary>
        internal static string Err_UnknownFault {
            get {
                return ResourceManager.GetString("Err_UnknownFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_WrongCredentials.
        /// </summary>
        internal static string Err_WrongCredentials {
            get {
                return ResourceManager.GetString("Err_WrongCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RateAppStore.
        /// </summary>
        internal static string UI_RateAppStore {
            get {
                return ResourceManager.GetString("UI_RateAppStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RateReminder.
        /// </summary>
        internal static string UI_RateReminder {
            get {
                return ResourceManager.GetString("UI_RateReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorConnectionError.
        /// </summary>
        internal static string UI_GarvoDorConnectionError {
            get {
                return ResourceManager.GetString("UI_GarvoDorConnectionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Msg_Bolus_ExtendedValue.
        /// </summary>
        internal static string Msg_Bolus_ExtendedValue
        {
            get
            {
                return ResourceManager.GetString("Msg_Bolus_ExtendedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorState.
        /// </summary>
        internal static string UI_GarvoDorState {
            get {
                return ResourceManager.GetString("UI_GarvoDorState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorCurrentlyConnected.
        /// </summary>
        internal static string UI_GarvoDorCurrentlyConnected {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorCurrentlyConnectedWithTimeDiff.
        /// </summary>
        internal static string UI_GarvoDorCurrentlyConnectedWithTimeDiff {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyConnectedWithTimeDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorCurrentlyNotConnected.
        /// </summary>
        internal static string UI_GarvoDorCurrentlyNotConnected {
            get {
                return ResourceManager.GetString("UI_GarvoDorCurrentlyNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvoDorBolusAlreadyRunning.
        /// </summary>
        internal static string Msg_GarvoDorBolusAlreadyRunning {
            get {
                return ResourceManager.GetString("Msg_GarvoDorBolusAlreadyRunning", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvodorChangeEventFounded.
        /// </summary>
        internal static string Msg_GarvodorChangeEventFounded
        {
            get
            {
                return ResourceManager.GetString("Msg_GarvodorChangeEventFounded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvoDor15StateNotConnectedInBolusCalc.
        /// </summary>
        internal static string Msg_GarvoDor15StateNotConnectedInBolusCalc
        {
            get
            {
                return ResourceManager.GetString("Msg_GarvoDor15StateNotConnectedInBolusCalc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_WhichProfileShouldKeepGarvoDor.
        /// </summary>
        internal static string Msg_WhichProfileShouldKeepGarvoDor
        {
            get
            {
                return ResourceManager.GetString("Msg_WhichProfileShouldKeepGarvoDor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvoDorIsAlreadyAssignedToOtherProfile.
        /// </summary>
        internal static string Msg_GarvoDorIsAlreadyAssignedToOtherProfile
        {
            get
            {
                return ResourceManager.GetString("Msg_GarvoDorIsAlreadyAssignedToOtherProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial.
        /// </summary>
        internal static string UI_Tutorial
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_BolusCalcFormular.
        /// </summary>
        internal static string UI_Tutorial_BolusCalcFormular
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_BolusCalcFormular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_BolusCalcFormularHeader.
        /// </summary>
        internal static string UI_Tutorial_BolusCalcFormularHeader
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_BolusCalcFormularHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Boluscalculator.
        /// </summary>
        internal static string UI_Tutorial_Boluscalculator
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Boluscalculator2.
        /// </summary>
        internal static string UI_Tutorial_Boluscalculator2
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Boluscalculator3.
        /// </summary>
        internal static string UI_Tutorial_Boluscalculator3
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Boluscalculator4.
        /// </summary>
        internal static string UI_Tutorial_Boluscalculator4
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Boluscalculator_Header.
        /// </summary>
        internal static string UI_Tutorial_Boluscalculator_Header
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Boluscalculator_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_DataEntry.
        /// </summary>
        internal static string UI_Tutorial_DataEntry
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_DataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_DataEntry2.
        /// </summary>
        internal static string UI_Tutorial_DataEntry2
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_DataEntry2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_DataEntry3.
        /// </summary>
        internal static string UI_Tutorial_DataEntry3
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_DataEntry3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_DataEntryHeader.
        /// </summary>
        internal static string UI_Tutorial_DataEntryHeader
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_DataEntryHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_DisplayedValues.
        /// </summary>
        internal static string UI_Tutorial_DisplayedValues
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_DisplayedValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Introduction.
        /// </summary>
        internal static string UI_Tutorial_Introduction
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Introduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_LastValues.
        /// </summary>
        internal static string UI_Tutorial_LastValues
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_LastValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_LastValuesHeader.
        /// </summary>
        internal static string UI_Tutorial_LastValuesHeader
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_LastValuesHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Menu.
        /// </summary>
        internal static string UI_Tutorial_Menu
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_Menu2.
        /// </summary>
        internal static string UI_Tutorial_Menu2
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_Menu2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Tutorial_MenuHeader.
        /// </summary>
        internal static string UI_Tutorial_MenuHeader
        {
            get
            {
                return ResourceManager.GetString("UI_Tutorial_MenuHeader", resourceCulture);
            }
        }


        /// <summary>
        ///   Finner en lokalisert streng for Err_IobFromGarvoDorFailed.
        /// </summary>
        internal static string Err_IobFromGarvoDorFailed {
            get {
                return ResourceManager.GetString("Err_IobFromGarvoDorFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ImportRunBolusPumpVersionError.
        /// </summary>
        internal static string UI_ImportRunBolusPumpVersionError {
            get {
                return ResourceManager.GetString("UI_ImportRunBolusPumpVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RateReminderDontAsk.
        /// </summary>
        internal static string UI_RateReminderDontAsk {
            get {
                return ResourceManager.GetString("UI_RateReminderDontAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RateReminderPrompt.
        /// </summary>
        internal static string UI_RateReminderPrompt {
            get {
                return ResourceManager.GetString("UI_RateReminderPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RateReminderRate.
        /// </summary>
        internal static string UI_RateReminderRate {
            get {
                return ResourceManager.GetString("UI_RateReminderRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_TimeWarningHours.
        /// </summary>
        internal static string Msg_TimeWarningHours {
            get {
                return ResourceManager.GetString("Msg_TimeWarningHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_TimeWarningMinutes.
        /// </summary>
        internal static string Msg_TimeWarningMinutes {
            get {
                return ResourceManager.GetString("Msg_TimeWarningMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_ConnectGarvoDor.
        /// </summary>
        internal static string Msg_ConnectGarvoDor {
            get {
                return ResourceManager.GetString("Msg_ConnectGarvoDor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_SkipConnectionAndWithoutIob.
        /// </summary>
        internal static string Msg_SkipConnectionAndWithoutIob {
            get {
                return ResourceManager.GetString("Msg_SkipConnectionAndWithoutIob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LastXMonth.
        /// </summary>
        internal static string UI_LastXMonth {
            get {
                return ResourceManager.GetString("UI_LastXMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_CustomTimeFrame.
        /// </summary>
        internal static string UI_CustomTimeFrame {
            get {
                return ResourceManager.GetString("UI_CustomTimeFrame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_ResetTimeFrame.
        /// </summary>
        internal static string UI_ResetTimeFrame {
            get {
                return ResourceManager.GetString("UI_ResetTimeFrame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_Unit_CarbsShort.
        /// </summary>
        internal static string UI_Unit_CarbsShort {
            get {
                return ResourceManager.GetString("UI_Unit_CarbsShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for CarbohydratesUnit.
        /// </summary>
        internal static string CarbohydratesUnit {
            get {
                return ResourceManager.GetString("CarbohydratesUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for gCarb.
        /// </summary>
        internal static string gCarb {
            get {
                return ResourceManager.GetString("gCarb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GCarbsUnit.
        /// </summary>
        internal static string UI_GCarbsUnit {
            get {
                return ResourceManager.GetString("UI_GCarbsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LoginToMylifeCloud.
        /// </summary>
        internal static string UI_LoginToMylifeCloud {
            get {
                return ResourceManager.GetString("UI_LoginToMylifeCloud", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_GarvoDorIsConnecting.
        /// </summary>
        internal static string UI_GarvoDorIsConnecting {
            get {
                return ResourceManager.GetString("UI_GarvoDorIsConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_TimeFrame.
        /// </summary>
        internal static string UI_TimeFrame {
            get {
                return ResourceManager.GetString("UI_TimeFrame", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_ExportReport.
        /// </summary>
        internal static string UI_ExportReport {
            get {
                return ResourceManager.GetString("UI_ExportReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_DateFromBeforeDateTo.
        /// </summary>
        internal static string Err_DateFromBeforeDateTo {
            get {
                return ResourceManager.GetString("Err_DateFromBeforeDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_DateFromBeforeDateTo1.
        /// </summary>
        internal static string Err_DateFromBeforeDateTo1 {
            get {
                return ResourceManager.GetString("Err_DateFromBeforeDateTo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_GarvodorTimeError.
        /// </summary>
        internal static string Msg_GarvodorTimeError {
            get {
                return ResourceManager.GetString("Msg_GarvodorTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_LoginImpossiblePatientExists.
        /// </summary>
        internal static string Err_LoginImpossiblePatientExists {
            get {
                return ResourceManager.GetString("Err_LoginImpossiblePatientExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LoadOnDemandLoading.
        /// </summary>
        internal static string UI_LoadOnDemandLoading {
            get {
                return ResourceManager.GetString("UI_LoadOnDemandLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_LoadOnDemandLoadMore.
        /// </summary>
        internal static string UI_LoadOnDemandLoadMore {
            get {
                return ResourceManager.GetString("UI_LoadOnDemandLoadMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_PDFReportFailed.
        /// </summary>
        internal static string Err_PDFReportFailed {
            get {
                return ResourceManager.GetString("Err_PDFReportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_PleaseWaitDuringPDFExport.
        /// </summary>
        internal static string UI_PleaseWaitDuringPDFExport {
            get {
                return ResourceManager.GetString("UI_PleaseWaitDuringPDFExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Err_ProfilesDoNotMatchBlockedLogin.
        /// </summary>
        internal static string Err_ProfilesDoNotMatchBlockedLogin {
            get {
                return ResourceManager.GetString("Err_ProfilesDoNotMatchBlockedLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for Msg_ReadOnlyAccessForProfile.
        /// </summary>
        internal static string Msg_ReadOnlyAccessForProfile {
            get {
                return ResourceManager.GetString("Msg_ReadOnlyAccessForProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finner en lokalisert streng for UI_RunningBolusLabel.
        /// </summary>
        internal static string UI_RunningBolusLabel {
            get {
                return ResourceManager.GetString("UI_RunningBolusLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_GdprText.
        /// </summary>
        internal static string UI_GdprText {
            get {
                return ResourceManager.GetString("UI_GdprText", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_Continue.
        /// </summary>
        internal static string UI_Continue {
            get {
                return ResourceManager.GetString("UI_Continue", resourceCulture);
            }
        }

        /// <summary>
        ///   Finner en lokalisert streng for UI_Logout.
        /// </summary>
        internal static string UI_Logout {
            get {
                return ResourceManager.GetString("UI_Logout", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
