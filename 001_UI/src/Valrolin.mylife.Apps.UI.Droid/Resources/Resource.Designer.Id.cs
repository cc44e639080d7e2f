#pragma warning disable 1591

namespace Valrolin.mylife.Apps.UI.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			// aapt resource value: 0x7f0801b1
			public const int AbovePercent = 2131231153;

			// aapt resource value: 0x7f0801b2
			public const int AboveText = 2131231154;

			// aapt resource value: 0x7f0801ad
			public const int BGStatisticTitle = 2131231149;

			// aapt resource value: 0x7f08009e
			public const int BackButtonToolbar = 2131230878;

			// aapt resource value: 0x7f0801c2
			public const int BasalPercent = 2131231170;

			// aapt resource value: 0x7f0801c3
			public const int BasalText = 2131231171;

			// aapt resource value: 0x7f0801b5
			public const int BelowPercent = 2131231157;

			// aapt resource value: 0x7f0801b6
			public const int BelowText = 2131231158;

			// aapt resource value: 0x7f080041
			public const int BetweenTicks = 2131230785;

			// aapt resource value: 0x7f080173
			public const int BgUnitSpinner = 2131231091;

			// aapt resource value: 0x7f0800a3
			public const int BolusCalcBloodGlucoseHeader = 2131230883;

			// aapt resource value: 0x7f0800a9
			public const int BolusCalcCarbohydratesHeader = 2131230889;

			// aapt resource value: 0x7f0800a4
			public const int BolusCalculatorBloodGlucoseEntry = 2131230884;

			// aapt resource value: 0x7f080148
			public const int BolusCalculatorButton = 2131231048;

			// aapt resource value: 0x7f0800aa
			public const int BolusCalculatorCarbohydratesEntry = 2131230890;

			// aapt resource value: 0x7f0800a7
			public const int BolusCalculatorCorrectionBolus = 2131230887;

			// aapt resource value: 0x7f0800a8
			public const int BolusCalculatorCorrectionBolusDisabled = 2131230888;

			// aapt resource value: 0x7f0800a5
			public const int BolusCalculatorCorrectionBolusHeader = 2131230885;

			// aapt resource value: 0x7f0800a6
			public const int BolusCalculatorCorrectionBolusHeaderDisabled = 2131230886;

			// aapt resource value: 0x7f0800a2
			public const int BolusCalculatorEntryTable = 2131230882;

			// aapt resource value: 0x7f0800b3
			public const int BolusCalculatorIoB = 2131230899;

			// aapt resource value: 0x7f0800b4
			public const int BolusCalculatorIoBDisabled = 2131230900;

			// aapt resource value: 0x7f0800b1
			public const int BolusCalculatorIoBHeader = 2131230897;

			// aapt resource value: 0x7f0800b2
			public const int BolusCalculatorIoBHeaderDisabled = 2131230898;

			// aapt resource value: 0x7f0800ad
			public const int BolusCalculatorMealBolus = 2131230893;

			// aapt resource value: 0x7f0800ae
			public const int BolusCalculatorMealBolusDisabled = 2131230894;

			// aapt resource value: 0x7f0800ab
			public const int BolusCalculatorMealBolusHeader = 2131230891;

			// aapt resource value: 0x7f0800ac
			public const int BolusCalculatorMealBolusHeaderDisabled = 2131230892;

			// aapt resource value: 0x7f0800b5
			public const int BolusCalculatorSuggestedBolus = 2131230901;

			// aapt resource value: 0x7f0800b9
			public const int BolusCalculatorSuggestedBolusDisabled = 2131230905;

			// aapt resource value: 0x7f0800b6
			public const int BolusCalculatorSuggestedBolusHeader = 2131230902;

			// aapt resource value: 0x7f0800b7
			public const int BolusCalculatorSuggestedBolusHeaderDisabled = 2131230903;

			// aapt resource value: 0x7f0801c0
			public const int BolusPercent = 2131231168;

			// aapt resource value: 0x7f0801c1
			public const int BolusText = 2131231169;

			// aapt resource value: 0x7f08004f
			public const int Bottom = 2131230799;

			// aapt resource value: 0x7f0800af
			public const int CalculateBolusButton = 2131230895;

			// aapt resource value: 0x7f0800b0
			public const int CalculateBolusDataButton = 2131230896;

			// aapt resource value: 0x7f0801af
			public const int ChartFrame = 2131231151;

			// aapt resource value: 0x7f080048
			public const int Clip = 2131230792;

			// aapt resource value: 0x7f080044
			public const int Cluster = 2131230788;

			// aapt resource value: 0x7f0801c7
			public const int ConfimAGB_CheckBox = 2131231175;

			// aapt resource value: 0x7f080129
			public const int DasbhoardLastBgDate = 2131231017;

			// aapt resource value: 0x7f0800cf
			public const int DashBoardviewPagerIndicator = 2131230927;

			// aapt resource value: 0x7f080128
			public const int DashboardLastBloodGlucoseHeader = 2131231016;

			// aapt resource value: 0x7f08012b
			public const int DashboardLastCarbsHeader = 2131231019;

			// aapt resource value: 0x7f080149
			public const int DataEntryButton = 2131231049;

			// aapt resource value: 0x7f0800d1
			public const int DataEntry_DateImage = 2131230929;

			// aapt resource value: 0x7f0800ec
			public const int DataEntry_MarkersHolder = 2131230956;

			// aapt resource value: 0x7f080051
			public const int Date = 2131230801;

			// aapt resource value: 0x7f0801d4
			public const int DatePicker_MvxDatePicker = 2131231188;

			// aapt resource value: 0x7f080052
			public const int Day = 2131230802;

			// aapt resource value: 0x7f080053
			public const int DayOfWeek = 2131230803;

			// aapt resource value: 0x7f080054
			public const int DayOfYear = 2131230804;

			// aapt resource value: 0x7f0801b8
			public const int DayStatisticTitle = 2131231160;

			// aapt resource value: 0x7f0800fb
			public const int DeviceList_Dialog_Title = 2131230971;

			// aapt resource value: 0x7f0800ff
			public const int DevicesList_Popup_Label = 2131230975;

			// aapt resource value: 0x7f080150
			public const int Gdpr_Toolbar = 2131231056;

			// aapt resource value: 0x7f08017c
			public const int Gender_Spinner = 2131231100;

			// aapt resource value: 0x7f080049
			public const int Hidden = 2131230793;

			// aapt resource value: 0x7f080055
			public const int Hour = 2131230805;

			// aapt resource value: 0x7f08009c
			public const int ImageFrame = 2131230876;

			// aapt resource value: 0x7f0801fb
			public const int ImportantMessageDialogClose = 2131231227;

			// aapt resource value: 0x7f0801fa
			public const int ImportantMessageDialogLayoutMessage = 2131231226;

			// aapt resource value: 0x7f0801f9
			public const int ImportantMessageDialogLayoutTitle = 2131231225;

			// aapt resource value: 0x7f08011a
			public const int InfoBolusCalcActiveInsulin = 2131231002;

			// aapt resource value: 0x7f080115
			public const int InfoBolusCalcCarbohydratesLayout = 2131230997;

			// aapt resource value: 0x7f080114
			public const int InfoBolusCalcCorrFactorIntermResult = 2131230996;

			// aapt resource value: 0x7f080111
			public const int InfoBolusCalcCorrectionDivider = 2131230993;

			// aapt resource value: 0x7f08010f
			public const int InfoBolusCalcEnteredBGLayout = 2131230991;

			// aapt resource value: 0x7f080113
			public const int InfoBolusCalcEqualsBG = 2131230995;

			// aapt resource value: 0x7f080117
			public const int InfoBolusCalcICRatio = 2131230999;

			// aapt resource value: 0x7f080118
			public const int InfoBolusCalcMealBolusEquals = 2131231000;

			// aapt resource value: 0x7f080116
			public const int InfoBolusCalcMealDivider = 2131230998;

			// aapt resource value: 0x7f08011b
			public const int InfoBolusCalcSuggestionResult = 2131231003;

			// aapt resource value: 0x7f080110
			public const int InfoBolusCalcTargetBGLayout = 2131230992;

			// aapt resource value: 0x7f080112
			public const int InfoBolusCalculatorCorrectionFaktor = 2131230994;

			// aapt resource value: 0x7f080119
			public const int InfoBolusCalculatorMealResult = 2131231001;

			// aapt resource value: 0x7f0801bd
			public const int InsulinStatisticTitle = 2131231165;

			// aapt resource value: 0x7f080160
			public const int IntervalSelectionSpinner = 2131231072;

			// aapt resource value: 0x7f080172
			public const int LanguageSpinner = 2131231090;

			// aapt resource value: 0x7f080127
			public const int LastBloodGlucoseDashboardPanel = 2131231015;

			// aapt resource value: 0x7f08012d
			public const int LastValuesIoBValue = 2131231021;

			// aapt resource value: 0x7f080126
			public const int LastValuesValueContainer = 2131231014;

			// aapt resource value: 0x7f080125
			public const int LastValuesViewTitle = 2131231013;

			// aapt resource value: 0x7f0800c0
			public const int LayoutForCancelHeader = 2131230912;

			// aapt resource value: 0x7f0800bd
			public const int LayoutTestZugriff = 2131230909;

			// aapt resource value: 0x7f08004d
			public const int Left = 2131230797;

			// aapt resource value: 0x7f080135
			public const int Logbook_Popup_AdditionalInfosRow = 2131231029;

			// aapt resource value: 0x7f08013b
			public const int Logbook_Popup_Image = 2131231035;

			// aapt resource value: 0x7f08013c
			public const int Logbook_Popup_Label = 2131231036;

			// aapt resource value: 0x7f080130
			public const int Logbook_Popup_MarkerRow = 2131231024;

			// aapt resource value: 0x7f080138
			public const int Logbook_Popup_NoteRow = 2131231032;

			// aapt resource value: 0x7f08013e
			public const int LoginHeader_ConfirmButton = 2131231038;

			// aapt resource value: 0x7f08011f
			public const int MarkerImageView = 2131231007;

			// aapt resource value: 0x7f080120
			public const int MarkerName = 2131231008;

			// aapt resource value: 0x7f080121
			public const int MarkerRectangle = 2131231009;

			// aapt resource value: 0x7f080146
			public const int MenuHeaderRelativeLayout = 2131231046;

			// aapt resource value: 0x7f080147
			public const int Menu_ButtonHolderLayout = 2131231047;

			// aapt resource value: 0x7f08014a
			public const int Menu_DropDownIcon = 2131231050;

			// aapt resource value: 0x7f080056
			public const int Millisecond = 2131230806;

			// aapt resource value: 0x7f080057
			public const int Minute = 2131230807;

			// aapt resource value: 0x7f080058
			public const int Month = 2131230808;

			// aapt resource value: 0x7f08004b
			public const int Multiline = 2131230795;

			// aapt resource value: 0x7f08000b
			public const int MvvmCrossTagId = 2131230731;

			// aapt resource value: 0x7f08000d
			public const int MvxBindableListItemTagUnique = 2131230733;

			// aapt resource value: 0x7f08000c
			public const int MvxBindingTagUnique = 2131230732;

			// aapt resource value: 0x7f080144
			public const int MyMvxListViewControl = 2131231044;

			// aapt resource value: 0x7f080197
			public const int NameOfPhysicianText = 2131231127;

			// aapt resource value: 0x7f080045
			public const int None = 2131230789;

			// aapt resource value: 0x7f080042
			public const int OnTicks = 2131230786;

			// aapt resource value: 0x7f080043
			public const int OnTicksPadded = 2131230787;

			// aapt resource value: 0x7f08015f
			public const int PDFREPORTLABEL = 2131231071;

			// aapt resource value: 0x7f08015e
			public const int PDFReport_Timeframe_Container = 2131231070;

			// aapt resource value: 0x7f08017e
			public const int PersonalDataSettings_DateOfBirth = 2131231102;

			// aapt resource value: 0x7f08017d
			public const int PersonalDataSettings_DateOfBirth_Spinner = 2131231101;

			// aapt resource value: 0x7f08009b
			public const int Popup_AreYouApplyingNow_Back = 2131230875;

			// aapt resource value: 0x7f080098
			public const int Popup_AreYouApplyingNow_Label = 2131230872;

			// aapt resource value: 0x7f08009a
			public const int Popup_AreYouApplyingNow_OnlyCarbs = 2131230874;

			// aapt resource value: 0x7f080099
			public const int Popup_AreYouApplyingNow_Yes = 2131230873;

			// aapt resource value: 0x7f0801e3
			public const int Popup_DeleteActiveDevice_Cancel = 2131231203;

			// aapt resource value: 0x7f0801e4
			public const int Popup_DeleteActiveDevice_Delete = 2131231204;

			// aapt resource value: 0x7f0801e2
			public const int Popup_DeleteActiveDevice_TextLabel = 2131231202;

			// aapt resource value: 0x7f0800fc
			public const int Popup_DevicesList = 2131230972;

			// aapt resource value: 0x7f0801ef
			public const int Popup_DoYouWantToExit_Back = 2131231215;

			// aapt resource value: 0x7f0801f0
			public const int Popup_DoYouWantToExit_Exit = 2131231216;

			// aapt resource value: 0x7f0801ee
			public const int Popup_DoYouWantToExit_TextLabel = 2131231214;

			// aapt resource value: 0x7f08011d
			public const int Popup_ImportantMessage_Back = 2131231005;

			// aapt resource value: 0x7f08011c
			public const int Popup_ImportantMessage_TextLabel = 2131231004;

			// aapt resource value: 0x7f0800fe
			public const int Popup_InsertLastBolus_No = 2131230974;

			// aapt resource value: 0x7f08011e
			public const int Popup_InsertLastBolus_TitleLabel = 2131231006;

			// aapt resource value: 0x7f0800fd
			public const int Popup_InsertLastBolus_Yes = 2131230973;

			// aapt resource value: 0x7f080201
			public const int Popup_LastBolusConfirmation_DateAndTimeLabel = 2131231233;

			// aapt resource value: 0x7f080202
			public const int Popup_LastBolusConfirmation_LastBolus = 2131231234;

			// aapt resource value: 0x7f080204
			public const int Popup_LastBolusConfirmation_No = 2131231236;

			// aapt resource value: 0x7f080203
			public const int Popup_LastBolusConfirmation_TextLabel = 2131231235;

			// aapt resource value: 0x7f080200
			public const int Popup_LastBolusConfirmation_TitleLabel = 2131231232;

			// aapt resource value: 0x7f080205
			public const int Popup_LastBolusConfirmation_Yes = 2131231237;

			// aapt resource value: 0x7f080137
			public const int Popup_LogbookInfoPopup_AdditionalInfosLabel = 2131231031;

			// aapt resource value: 0x7f08013a
			public const int Popup_LogbookInfoPopup_Back = 2131231034;

			// aapt resource value: 0x7f080134
			public const int Popup_LogbookInfoPopup_MarkerList = 2131231028;

			// aapt resource value: 0x7f080139
			public const int Popup_LogbookInfoPopup_NotesLabel = 2131231033;

			// aapt resource value: 0x7f080222
			public const int Popup_ResetPasswortConfirmationDialog_Confirm = 2131231266;

			// aapt resource value: 0x7f080221
			public const int Popup_ResetPasswortConfirmationDialog_Email = 2131231265;

			// aapt resource value: 0x7f080220
			public const int Popup_ResetPasswortConfirmationDialog_EmailLabel = 2131231264;

			// aapt resource value: 0x7f080223
			public const int Popup_ResetPasswortConfirmationDialog_SecondButton = 2131231267;

			// aapt resource value: 0x7f080093
			public const int Popup_cAddGarvodorDialog_No = 2131230867;

			// aapt resource value: 0x7f080091
			public const int Popup_cAddGarvodorDialog_TitleLabel = 2131230865;

			// aapt resource value: 0x7f080092
			public const int Popup_cAddGarvodorDialog_Yes = 2131230866;

			// aapt resource value: 0x7f080097
			public const int Popup_cAreYouApplyingNowDialog_SuggestedBolusLabel = 2131230871;

			// aapt resource value: 0x7f080095
			public const int Popup_cAreYouApplyingNowDialog_SuggestedBolusSum = 2131230869;

			// aapt resource value: 0x7f080096
			public const int Popup_cAreYouApplyingNowDialog_SuggestedBolusUnit = 2131230870;

			// aapt resource value: 0x7f0800a1
			public const int Popup_cBolusCalculatorDisabledDialog_Back = 2131230881;

			// aapt resource value: 0x7f0800a0
			public const int Popup_cBolusCalculatorDisabledDialog_GoToSettings = 2131230880;

			// aapt resource value: 0x7f08009f
			public const int Popup_cBolusCalculatorDisabledDialog_TextLabel = 2131230879;

			// aapt resource value: 0x7f0800c9
			public const int Popup_cCLoudSynchDialog_Layout = 2131230921;

			// aapt resource value: 0x7f0800c4
			public const int Popup_cChooseOnlineOrLocalProfileToKeepDialog_Cancel = 2131230916;

			// aapt resource value: 0x7f0800c2
			public const int Popup_cChooseOnlineOrLocalProfileToKeepDialog_Local = 2131230914;

			// aapt resource value: 0x7f0800c3
			public const int Popup_cChooseOnlineOrLocalProfileToKeepDialog_Online = 2131230915;

			// aapt resource value: 0x7f0800c1
			public const int Popup_cChooseOnlineOrLocalProfileToKeepDialog_TextLabel = 2131230913;

			// aapt resource value: 0x7f0800c7
			public const int Popup_cChoosePatientForGarvoDorDialog_Profile1 = 2131230919;

			// aapt resource value: 0x7f0800c8
			public const int Popup_cChoosePatientForGarvoDorDialog_Profile2 = 2131230920;

			// aapt resource value: 0x7f0800c5
			public const int Popup_cChoosePatientForGarvoDorDialog_TextLabel = 2131230917;

			// aapt resource value: 0x7f0800c6
			public const int Popup_cChoosePatientForGarvoDorDialog_TextLabel2 = 2131230918;

			// aapt resource value: 0x7f0800cd
			public const int Popup_cCloudSyncDialog_CancelButton = 2131230925;

			// aapt resource value: 0x7f0800cc
			public const int Popup_cCloudSyncDialog_Label = 2131230924;

			// aapt resource value: 0x7f0800cb
			public const int Popup_cCloudSyncDialog_ProgressBar = 2131230923;

			// aapt resource value: 0x7f0800ca
			public const int Popup_cCloudSyncDialog_ProgressHalter = 2131230922;

			// aapt resource value: 0x7f0800f5
			public const int Popup_cDateToDate_Ok = 2131230965;

			// aapt resource value: 0x7f0800f3
			public const int Popup_cDateToDate_Ok_From = 2131230963;

			// aapt resource value: 0x7f0800f4
			public const int Popup_cDateToDate_Ok_To = 2131230964;

			// aapt resource value: 0x7f0800f9
			public const int Popup_cDeleteProfileDialog_Cancel = 2131230969;

			// aapt resource value: 0x7f0800fa
			public const int Popup_cDeleteProfileDialog_Delete = 2131230970;

			// aapt resource value: 0x7f0800f8
			public const int Popup_cDeleteProfileDialog_Name = 2131230968;

			// aapt resource value: 0x7f0800f7
			public const int Popup_cDeleteProfileDialog_ProfileImage = 2131230967;

			// aapt resource value: 0x7f0800f6
			public const int Popup_cDeleteProfileDialog_Title = 2131230966;

			// aapt resource value: 0x7f080103
			public const int Popup_cDoYouWantToDeleteOnlineAccount_Cancel = 2131230979;

			// aapt resource value: 0x7f080102
			public const int Popup_cDoYouWantToDeleteOnlineAccount_DeleteAccount = 2131230978;

			// aapt resource value: 0x7f080101
			public const int Popup_cDoYouWantToDeleteOnlineAccount_KeepAccount = 2131230977;

			// aapt resource value: 0x7f080100
			public const int Popup_cDoYouWantToDeleteOnlineAccount_Label = 2131230976;

			// aapt resource value: 0x7f080107
			public const int Popup_cDoYouWantToReadOutGarvodor_Cancel = 2131230983;

			// aapt resource value: 0x7f080105
			public const int Popup_cDoYouWantToReadOutGarvodor_DoReadOut = 2131230981;

			// aapt resource value: 0x7f080106
			public const int Popup_cDoYouWantToReadOutGarvodor_NoReadOut = 2131230982;

			// aapt resource value: 0x7f080104
			public const int Popup_cDoYouWantToReadOutGarvodor_TextLabel = 2131230980;

			// aapt resource value: 0x7f08010c
			public const int Popup_cDoYouWantToRecalculateBolusDialog_Back = 2131230988;

			// aapt resource value: 0x7f080108
			public const int Popup_cDoYouWantToRecalculateBolusDialog_Label = 2131230984;

			// aapt resource value: 0x7f080109
			public const int Popup_cDoYouWantToRecalculateBolusDialog_SuggestedBolusSum = 2131230985;

			// aapt resource value: 0x7f08010a
			public const int Popup_cDoYouWantToRecalculateBolusDialog_SuggestedBolusUnit = 2131230986;

			// aapt resource value: 0x7f08010b
			public const int Popup_cDoYouWantToRecalculateBolusDialog_Yes = 2131230987;

			// aapt resource value: 0x7f08010e
			public const int Popup_cImportFromGarvodor_Label = 2131230990;

			// aapt resource value: 0x7f080136
			public const int Popup_cLogbookInfoPopup_AddInfosLabel = 2131231030;

			// aapt resource value: 0x7f080133
			public const int Popup_cLogbookInfoPopup_MarkerLabel = 2131231027;

			// aapt resource value: 0x7f080132
			public const int Popup_cLogbookInfoPopup_ValueContent = 2131231026;

			// aapt resource value: 0x7f080131
			public const int Popup_cLogbookInfoPopup_ValueLabel = 2131231025;

			// aapt resource value: 0x7f08014e
			public const int Popup_cMessageDialog_ButtonSpacer = 2131231054;

			// aapt resource value: 0x7f08014d
			public const int Popup_cMessageDialog_Confirm = 2131231053;

			// aapt resource value: 0x7f08014b
			public const int Popup_cMessageDialog_Image = 2131231051;

			// aapt resource value: 0x7f08014f
			public const int Popup_cMessageDialog_SecondButton = 2131231055;

			// aapt resource value: 0x7f08014c
			public const int Popup_cMessageDialog_TextLabel = 2131231052;

			// aapt resource value: 0x7f080157
			public const int Popup_cNotLoggedInOptionsDialog_Cancel = 2131231063;

			// aapt resource value: 0x7f080156
			public const int Popup_cNotLoggedInOptionsDialog_CreateAccount = 2131231062;

			// aapt resource value: 0x7f080154
			public const int Popup_cNotLoggedInOptionsDialog_Label = 2131231060;

			// aapt resource value: 0x7f080155
			public const int Popup_cNotLoggedInOptionsDialog_Login = 2131231061;

			// aapt resource value: 0x7f08015b
			public const int Popup_cPDFExportWaitingDialog_Label = 2131231067;

			// aapt resource value: 0x7f080158
			public const int Popup_cPDFExportWaitingDialog_Layout = 2131231064;

			// aapt resource value: 0x7f08015a
			public const int Popup_cPDFExportWaitingDialog_ProgressBar = 2131231066;

			// aapt resource value: 0x7f080159
			public const int Popup_cPDFExportWaitingDialog_ProgressHalter = 2131231065;

			// aapt resource value: 0x7f080165
			public const int Popup_cRateAppDialog_Negative = 2131231077;

			// aapt resource value: 0x7f080164
			public const int Popup_cRateAppDialog_Positive = 2131231076;

			// aapt resource value: 0x7f080163
			public const int Popup_cRateAppDialog_TextLabel = 2131231075;

			// aapt resource value: 0x7f080167
			public const int Popup_cSearchingForGarvodor_Label1 = 2131231079;

			// aapt resource value: 0x7f080168
			public const int Popup_cSearchingForGarvodor_Label2 = 2131231080;

			// aapt resource value: 0x7f08010d
			public const int Popup_cSearchingForGarvodor_Progressbar = 2131230989;

			// aapt resource value: 0x7f08016c
			public const int Popup_cSelectProfileDialog_Cancel = 2131231084;

			// aapt resource value: 0x7f08016b
			public const int Popup_cSelectProfileDialog_Name = 2131231083;

			// aapt resource value: 0x7f08016d
			public const int Popup_cSelectProfileDialog_Ok = 2131231085;

			// aapt resource value: 0x7f08016a
			public const int Popup_cSelectProfileDialog_ProfileImage = 2131231082;

			// aapt resource value: 0x7f080169
			public const int Popup_cSelectedProfileDialog_Label = 2131231081;

			// aapt resource value: 0x7f0801d2
			public const int Popup_cGarvoDorNotConnectedToBolusCalc_Cancel = 2131231186;

			// aapt resource value: 0x7f0801d0
			public const int Popup_cGarvoDorNotConnectedToBolusCalc_Connect = 2131231184;

			// aapt resource value: 0x7f0801d1
			public const int Popup_cGarvoDorNotConnectedToBolusCalc_Skip = 2131231185;

			// aapt resource value: 0x7f0801cf
			public const int Popup_cGarvoDorNotConnectedToBolusCalc_TextLabel = 2131231183;

			// aapt resource value: 0x7f080122
			public const int ProfileName = 2131231010;

			// aapt resource value: 0x7f08009d
			public const int ProfileRectangle = 2131230877;

			// aapt resource value: 0x7f080059
			public const int Quarter = 2131230809;

			// aapt resource value: 0x7f08004e
			public const int Right = 2131230798;

			// aapt resource value: 0x7f08004c
			public const int Rotate = 2131230796;

			// aapt resource value: 0x7f08005a
			public const int Second = 2131230810;

			// aapt resource value: 0x7f08017f
			public const int Selecte_Country_Spinner = 2131231103;

			// aapt resource value: 0x7f080226
			public const int SettingTargetFormattedTimeSpan = 2131231270;

			// aapt resource value: 0x7f080170
			public const int SettingsDeviceManagementList = 2131231088;

			// aapt resource value: 0x7f080166
			public const int SettingsPersonalDataEmailEntry = 2131231078;

			// aapt resource value: 0x7f0801c5
			public const int SettingsStandardDayHeaderDropdown = 2131231173;

			// aapt resource value: 0x7f080188
			public const int SettingsSuggestedBolusCalc_NavTargetBGIcon = 2131231112;

			// aapt resource value: 0x7f08018a
			public const int SettingsSuggestedBolusCalc_NavTargetCFIcon = 2131231114;

			// aapt resource value: 0x7f08018b
			public const int SettingsSuggestedBolusCalc_NavTargetICRatioIcon = 2131231115;

			// aapt resource value: 0x7f080189
			public const int SettingsSuggestedBolusCalc_NavTargetICRatioLabel = 2131231113;

			// aapt resource value: 0x7f08018f
			public const int SettingsTargetBloodGlucoseList = 2131231119;

			// aapt resource value: 0x7f08018e
			public const int SettingsTargetBloodGlucoseViewHeader = 2131231118;

			// aapt resource value: 0x7f080194
			public const int SettingsTargetCorrectionFactorList = 2131231124;

			// aapt resource value: 0x7f080196
			public const int SettingsTargetICRatioList = 2131231126;

			// aapt resource value: 0x7f080227
			public const int SettingsTargetImage = 2131231271;

			// aapt resource value: 0x7f080228
			public const int SettingsTargetValue = 2131231272;

			// aapt resource value: 0x7f080171
			public const int Settings_AddDevice_Image = 2131231089;

			// aapt resource value: 0x7f08017b
			public const int Settings_Avatar_Image = 2131231099;

			// aapt resource value: 0x7f080177
			public const int Settings_BolusCalculator_Container = 2131231095;

			// aapt resource value: 0x7f080181
			public const int Settings_ChangePassword_Image = 2131231105;

			// aapt resource value: 0x7f080182
			public const int Settings_CreateMylifeAccount_Image = 2131231106;

			// aapt resource value: 0x7f080183
			public const int Settings_Create_New_Profile_Image = 2131231107;

			// aapt resource value: 0x7f08016f
			public const int Settings_Delete_Device_Image = 2131231087;

			// aapt resource value: 0x7f080184
			public const int Settings_Delete_Profile_Image = 2131231108;

			// aapt resource value: 0x7f080224
			public const int Settings_DeviceList_Item_Image = 2131231268;

			// aapt resource value: 0x7f080225
			public const int Settings_DeviceList_Item_Text = 2131231269;

			// aapt resource value: 0x7f080178
			public const int Settings_DeviceManagement_Container = 2131231096;

			// aapt resource value: 0x7f080179
			public const int Settings_First_Name_Text = 2131231097;

			// aapt resource value: 0x7f080174
			public const int Settings_GeneralSettings_Container = 2131231092;

			// aapt resource value: 0x7f08017a
			public const int Settings_Last_Name_Text = 2131231098;

			// aapt resource value: 0x7f08016e
			public const int Settings_MakeActiveDevice_Image = 2131231086;

			// aapt resource value: 0x7f080175
			public const int Settings_PersonalData_Container = 2131231093;

			// aapt resource value: 0x7f080180
			public const int Settings_SignIn_Image = 2131231104;

			// aapt resource value: 0x7f08013f
			public const int Settings_SignOut_Image = 2131231039;

			// aapt resource value: 0x7f080176
			public const int Settings_TherapySettings_Container = 2131231094;

			// aapt resource value: 0x7f0801ab
			public const int Setup_Button = 2131231147;

			// aapt resource value: 0x7f0801a2
			public const int Setup_Logo = 2131231138;

			// aapt resource value: 0x7f0801a7
			public const int Setup_SelectionCancel = 2131231143;

			// aapt resource value: 0x7f0801a5
			public const int Setup_SelectionCreateNewCloudAccount = 2131231141;

			// aapt resource value: 0x7f0801a4
			public const int Setup_SelectionLocalAccount = 2131231140;

			// aapt resource value: 0x7f0801a6
			public const int Setup_SelectionLoginCloudAccount = 2131231142;

			// aapt resource value: 0x7f0801a3
			public const int Setup_SelectionTitle = 2131231139;

			// aapt resource value: 0x7f0801a9
			public const int Setup_WelcomeLogo = 2131231145;

			// aapt resource value: 0x7f0801aa
			public const int Setup_WelcomeTitle = 2131231146;

			// aapt resource value: 0x7f080046
			public const int Stack = 2131230790;

			// aapt resource value: 0x7f080047
			public const int Stack100 = 2131230791;

			// aapt resource value: 0x7f080123
			public const int StatiscName = 2131231011;

			// aapt resource value: 0x7f080124
			public const int StatisticValue = 2131231012;

			// aapt resource value: 0x7f0801b0
			public const int StatisticsBGChart = 2131231152;

			// aapt resource value: 0x7f0801ac
			public const int StatisticsBGHeaderFrame = 2131231148;

			// aapt resource value: 0x7f0801b7
			public const int StatisticsDayHeaderFrame = 2131231159;

			// aapt resource value: 0x7f0801ba
			public const int StatisticsDayVerticalAxisTitle = 2131231162;

			// aapt resource value: 0x7f0801bf
			public const int StatisticsInsulinChart = 2131231167;

			// aapt resource value: 0x7f0801bc
			public const int StatisticsInsulinHeaderFrame = 2131231164;

			// aapt resource value: 0x7f0801be
			public const int StatisticsInsulinIntervalSelectionSpinner = 2131231166;

			// aapt resource value: 0x7f0801ae
			public const int StatisticsTimeFrame = 2131231150;

			// aapt resource value: 0x7f0801b9
			public const int StatsStandardDayIntervalSelectionSpinner = 2131231161;

			// aapt resource value: 0x7f08019d
			public const int TherapySettings_BGLowerLimit_Spinner = 2131231133;

			// aapt resource value: 0x7f08019e
			public const int TherapySettings_BGUpperLimit_Spinner = 2131231134;

			// aapt resource value: 0x7f080198
			public const int TherapySettings_DiabetesType_Spinner = 2131231128;

			// aapt resource value: 0x7f080199
			public const int TherapySettings_DiagnosisDate_Button = 2131231129;

			// aapt resource value: 0x7f08019f
			public const int TherapySettings_HyperAbove_Spinner = 2131231135;

			// aapt resource value: 0x7f0801a0
			public const int TherapySettings_HypoBelow_Spinner = 2131231136;

			// aapt resource value: 0x7f08019b
			public const int TherapySettings_Insulin_Text = 2131231131;

			// aapt resource value: 0x7f08019c
			public const int TherapySettings_LongActingInsulin_Text = 2131231132;

			// aapt resource value: 0x7f0801a1
			public const int TherapySettings_Notes_Text = 2131231137;

			// aapt resource value: 0x7f08019a
			public const int TherapySettings_TherapyType_Spinner = 2131231130;

			// aapt resource value: 0x7f08005b
			public const int TimeOfDay = 2131230811;

			// aapt resource value: 0x7f0800be
			public const int ToolbarCancelButton = 2131230910;

			// aapt resource value: 0x7f0800bf
			public const int ToolbarInfoButton = 2131230911;

			// aapt resource value: 0x7f080050
			public const int Top = 2131230800;

			// aapt resource value: 0x7f0801cc
			public const int TutorialAddionalInfoLabel = 2131231180;

			// aapt resource value: 0x7f0801cb
			public const int TutorialLayoutAdditionalInfo = 2131231179;

			// aapt resource value: 0x7f0801c8
			public const int TutorialLayoutImage = 2131231176;

			// aapt resource value: 0x7f0801ca
			public const int TutorialLayoutLabel = 2131231178;

			// aapt resource value: 0x7f0801c9
			public const int TutorialLayoutTitle = 2131231177;

			// aapt resource value: 0x7f08004a
			public const int Visible = 2131230794;

			// aapt resource value: 0x7f08005c
			public const int Week = 2131230812;

			// aapt resource value: 0x7f0801b3
			public const int WithinPercent = 2131231155;

			// aapt resource value: 0x7f0801b4
			public const int WithinText = 2131231156;

			// aapt resource value: 0x7f08005d
			public const int Year = 2131230813;

			// aapt resource value: 0x7f08020b
			public const int action0 = 2131231243;

			// aapt resource value: 0x7f080080
			public const int action_bar = 2131230848;

			// aapt resource value: 0x7f080001
			public const int action_bar_activity_content = 2131230721;

			// aapt resource value: 0x7f08007f
			public const int action_bar_container = 2131230847;

			// aapt resource value: 0x7f08007b
			public const int action_bar_root = 2131230843;

			// aapt resource value: 0x7f080002
			public const int action_bar_spinner = 2131230722;

			// aapt resource value: 0x7f080061
			public const int action_bar_subtitle = 2131230817;

			// aapt resource value: 0x7f080060
			public const int action_bar_title = 2131230816;

			// aapt resource value: 0x7f080081
			public const int action_context_bar = 2131230849;

			// aapt resource value: 0x7f08020f
			public const int action_divider = 2131231247;

			// aapt resource value: 0x7f080003
			public const int action_menu_divider = 2131230723;

			// aapt resource value: 0x7f080004
			public const int action_menu_presenter = 2131230724;

			// aapt resource value: 0x7f08007d
			public const int action_mode_bar = 2131230845;

			// aapt resource value: 0x7f08007c
			public const int action_mode_bar_stub = 2131230844;

			// aapt resource value: 0x7f080062
			public const int action_mode_close_button = 2131230818;

			// aapt resource value: 0x7f080063
			public const int activity_chooser_view_content = 2131230819;

			// aapt resource value: 0x7f080190
			public const int add_factor_button = 2131231120;

			// aapt resource value: 0x7f08006f
			public const int alertTitle = 2131230831;

			// aapt resource value: 0x7f080021
			public const int always = 2131230753;

			// aapt resource value: 0x7f080230
			public const int appbar = 2131231280;

			// aapt resource value: 0x7f0801de
			public const int areaText = 2131231198;

			// aapt resource value: 0x7f0800dc
			public const int basalImage = 2131230940;

			// aapt resource value: 0x7f0800dd
			public const int basalPropertyName = 2131230941;

			// aapt resource value: 0x7f0800df
			public const int basalUnitName = 2131230943;

			// aapt resource value: 0x7f0800de
			public const int basalValue = 2131230942;

			// aapt resource value: 0x7f08001e
			public const int beginning = 2131230750;

			// aapt resource value: 0x7f08018d
			public const int bgTargetSpinner = 2131231117;

			// aapt resource value: 0x7f0800d4
			public const int bloodGlucoseImage = 2131230932;

			// aapt resource value: 0x7f0800d5
			public const int bloodGlucosePropertyName = 2131230933;

			// aapt resource value: 0x7f0800d7
			public const int bloodGlucoseUnitName = 2131230935;

			// aapt resource value: 0x7f0800d6
			public const int bloodGlucoseValue = 2131230934;

			// aapt resource value: 0x7f0800e0
			public const int bolusImage = 2131230944;

			// aapt resource value: 0x7f0800e1
			public const int bolusPropertyName = 2131230945;

			// aapt resource value: 0x7f0800e3
			public const int bolusUnit = 2131230947;

			// aapt resource value: 0x7f0800e2
			public const int bolusValue = 2131230946;

			// aapt resource value: 0x7f08002d
			public const int bottom = 2131230765;

			// aapt resource value: 0x7f0801f2
			public const int btnAction1 = 2131231218;

			// aapt resource value: 0x7f0801f3
			public const int btnAction2 = 2131231219;

			// aapt resource value: 0x7f08006a
			public const int buttonPanel = 2131230826;

			// aapt resource value: 0x7f080094
			public const int cAGBAndTermsView_WebView = 2131230868;

			// aapt resource value: 0x7f080090
			public const int cAboutView_TutorialButton = 2131230864;

			// aapt resource value: 0x7f08015c
			public const int cPDFReportDetailView_ShareAction = 2131231068;

			// aapt resource value: 0x7f08015d
			public const int cPDFReportDetailView_WebView = 2131231069;

			// aapt resource value: 0x7f080161
			public const int cPDFReport_ExportButton = 2131231073;

			// aapt resource value: 0x7f080162
			public const int cProfilesView_ProfilesList = 2131231074;

			// aapt resource value: 0x7f0801c6
			public const int cTermsAndCondistionsView_ConfirmButton = 2131231174;

			// aapt resource value: 0x7f0801cd
			public const int cTutorialBottomElements = 2131231181;

			// aapt resource value: 0x7f0801ce
			public const int cTutorialExit = 2131231182;

			// aapt resource value: 0x7f0800bc
			public const int cancelInfoToolbar = 2131230908;

			// aapt resource value: 0x7f08020c
			public const int cancel_action = 2131231244;

			// aapt resource value: 0x7f0800d8
			public const int carbohydratesImage = 2131230936;

			// aapt resource value: 0x7f0800d9
			public const int carbohydratesPropertyName = 2131230937;

			// aapt resource value: 0x7f0800db
			public const int carbohydratesUnitName = 2131230939;

			// aapt resource value: 0x7f0800da
			public const int carbohydratesValue = 2131230938;

			// aapt resource value: 0x7f08002e
			public const int center = 2131230766;

			// aapt resource value: 0x7f08002f
			public const int center_horizontal = 2131230767;

			// aapt resource value: 0x7f080030
			public const int center_vertical = 2131230768;

			// aapt resource value: 0x7f0801bb
			public const int chart = 2131231163;

			// aapt resource value: 0x7f080232
			public const int chart_data_point_content_container = 2131231282;

			// aapt resource value: 0x7f08021c
			public const int chart_layout_root = 2131231260;

			// aapt resource value: 0x7f0801d6
			public const int chart_tooltip_category = 2131231190;

			// aapt resource value: 0x7f080231
			public const int chart_tooltip_pointer = 2131231281;

			// aapt resource value: 0x7f0801d7
			public const int chart_tooltip_value = 2131231191;

			// aapt resource value: 0x7f0801df
			public const int chart_trackball_category = 2131231199;

			// aapt resource value: 0x7f0801e1
			public const int chart_trackball_value = 2131231201;

			// aapt resource value: 0x7f080078
			public const int checkbox = 2131230840;

			// aapt resource value: 0x7f080212
			public const int chronometer = 2131231250;

			// aapt resource value: 0x7f080036
			public const int clip_horizontal = 2131230774;

			// aapt resource value: 0x7f080037
			public const int clip_vertical = 2131230775;

			// aapt resource value: 0x7f0801da
			public const int closeText = 2131231194;

			// aapt resource value: 0x7f080022
			public const int collapseActionView = 2131230754;

			// aapt resource value: 0x7f080070
			public const int contentPanel = 2131230832;

			// aapt resource value: 0x7f080141
			public const int content_frame = 2131231041;

			// aapt resource value: 0x7f080153
			public const int continueBtn = 2131231059;

			// aapt resource value: 0x7f080193
			public const int correctionFactorSpinner = 2131231123;

			// aapt resource value: 0x7f080076
			public const int custom = 2131230838;

			// aapt resource value: 0x7f080075
			public const int customPanel = 2131230837;

			// aapt resource value: 0x7f0800ee
			public const int dataEntry_InfusionSetImage = 2131230958;

			// aapt resource value: 0x7f0800ef
			public const int dataEntry_InfusionSetLabel = 2131230959;

			// aapt resource value: 0x7f0800d2
			public const int dataentry_DateLabel = 2131230930;

			// aapt resource value: 0x7f0800d3
			public const int dateAndTimeButton = 2131230931;

			// aapt resource value: 0x7f08007e
			public const int decor_content_parent = 2131230846;

			// aapt resource value: 0x7f0800b8
			public const int decrease_bolus_button = 2131230904;

			// aapt resource value: 0x7f080066
			public const int default_activity_button = 2131230822;

			// aapt resource value: 0x7f08012f
			public const int delete = 2131231023;

			// aapt resource value: 0x7f0801e6
			public const int design_bottom_sheet = 2131231206;

			// aapt resource value: 0x7f0801ed
			public const int design_menu_item_action_area = 2131231213;

			// aapt resource value: 0x7f0801ec
			public const int design_menu_item_action_area_stub = 2131231212;

			// aapt resource value: 0x7f0801eb
			public const int design_menu_item_text = 2131231211;

			// aapt resource value: 0x7f0801ea
			public const int design_navigation_view = 2131231210;

			// aapt resource value: 0x7f080011
			public const int disableHome = 2131230737;

			// aapt resource value: 0x7f080140
			public const int drawer_layout = 2131231040;

			// aapt resource value: 0x7f08018c
			public const int duration_insulin_activity_spinner = 2131231116;

			// aapt resource value: 0x7f0800d0
			public const int editTextAligner = 2131230928;

			// aapt resource value: 0x7f080082
			public const int edit_query = 2131230850;

			// aapt resource value: 0x7f08021d
			public const int emptyContent = 2131231261;

			// aapt resource value: 0x7f08001f
			public const int end = 2131230751;

			// aapt resource value: 0x7f080192
			public const int endCorTimeSpinner = 2131231122;

			// aapt resource value: 0x7f080217
			public const int end_padder = 2131231255;

			// aapt resource value: 0x7f080026
			public const int enterAlways = 2131230758;

			// aapt resource value: 0x7f080027
			public const int enterAlwaysCollapsed = 2131230759;

			// aapt resource value: 0x7f0800e4
			public const int exerciseImage = 2131230948;

			// aapt resource value: 0x7f0800e5
			public const int exercisePropertyName = 2131230949;

			// aapt resource value: 0x7f0800e7
			public const int exerciseUnit = 2131230951;

			// aapt resource value: 0x7f0800e6
			public const int exerciseValue = 2131230950;

			// aapt resource value: 0x7f080028
			public const int exitUntilCollapsed = 2131230760;

			// aapt resource value: 0x7f080064
			public const int expand_activities_button = 2131230820;

			// aapt resource value: 0x7f080077
			public const int expanded_menu = 2131230839;

			// aapt resource value: 0x7f080038
			public const int fill = 2131230776;

			// aapt resource value: 0x7f080039
			public const int fill_horizontal = 2131230777;

			// aapt resource value: 0x7f080031
			public const int fill_vertical = 2131230769;

			// aapt resource value: 0x7f08003b
			public const int @fixed = 2131230779;

			// aapt resource value: 0x7f080229
			public const int groupHeaderCollapseImage = 2131231273;

			// aapt resource value: 0x7f08022a
			public const int groupHeaderText = 2131231274;

			// aapt resource value: 0x7f080235
			public const int grp1 = 2131231285;

			// aapt resource value: 0x7f080239
			public const int grp11 = 2131231289;

			// aapt resource value: 0x7f080237
			public const int grp12 = 2131231287;

			// aapt resource value: 0x7f08023b
			public const int grp2 = 2131231291;

			// aapt resource value: 0x7f08023d
			public const int grp3 = 2131231293;

			// aapt resource value: 0x7f08023f
			public const int grp5 = 2131231295;

			// aapt resource value: 0x7f080241
			public const int grp6 = 2131231297;

			// aapt resource value: 0x7f080243
			public const int grp8 = 2131231299;

			// aapt resource value: 0x7f080245
			public const int grp9 = 2131231301;

			// aapt resource value: 0x7f0801d8
			public const int highText = 2131231192;

			// aapt resource value: 0x7f080005
			public const int home = 2131230725;

			// aapt resource value: 0x7f080012
			public const int homeAsUp = 2131230738;

			// aapt resource value: 0x7f08003d
			public const int horizontal = 2131230781;

			// aapt resource value: 0x7f080068
			public const int icon = 2131230824;

			// aapt resource value: 0x7f080218
			public const int icon_frame = 2131231256;

			// aapt resource value: 0x7f080023
			public const int ifRoom = 2131230755;

			// aapt resource value: 0x7f080065
			public const int image = 2131230821;

			// aapt resource value: 0x7f0801f1
			public const int imageView = 2131231217;

			// aapt resource value: 0x7f080234
			public const int image_view_row_icon = 2131231284;

			// aapt resource value: 0x7f0800ba
			public const int increase_bolus_button = 2131230906;

			// aapt resource value: 0x7f08022f
			public const int indicator = 2131231279;

			// aapt resource value: 0x7f080216
			public const int info = 2131231254;

			// aapt resource value: 0x7f0800f0
			public const int infusionCheckbox = 2131230960;

			// aapt resource value: 0x7f0801fe
			public const int intercept_suggestion_comment = 2131231230;

			// aapt resource value: 0x7f0801ff
			public const int intercept_suggestion_done = 2131231231;

			// aapt resource value: 0x7f0801fc
			public const int intercept_suggestion_header = 2131231228;

			// aapt resource value: 0x7f0801fd
			public const int intercept_suggestion_id = 2131231229;

			// aapt resource value: 0x7f080000
			public const int item_touch_helper_previous_elevation = 2131230720;

			// aapt resource value: 0x7f08012a
			public const int last_value_blood_glucose = 2131231018;

			// aapt resource value: 0x7f08012c
			public const int last_value_carbohydrates = 2131231020;

			// aapt resource value: 0x7f08005e
			public const int lay_down = 2131230814;

			// aapt resource value: 0x7f080032
			public const int left = 2131230770;

			// aapt resource value: 0x7f080206
			public const int legendItemIconView = 2131231238;

			// aapt resource value: 0x7f080207
			public const int legendItemTitleView = 2131231239;

			// aapt resource value: 0x7f08021f
			public const int legendRecyclerView = 2131231263;

			// aapt resource value: 0x7f080210
			public const int line1 = 2131231248;

			// aapt resource value: 0x7f080214
			public const int line3 = 2131231252;

			// aapt resource value: 0x7f08021a
			public const int list = 2131231258;

			// aapt resource value: 0x7f08000e
			public const int listMode = 2131230734;

			// aapt resource value: 0x7f080219
			public const int list_container = 2131231257;

			// aapt resource value: 0x7f080067
			public const int list_item = 2131230823;

			// aapt resource value: 0x7f08013d
			public const int logbook_eventListView = 2131231037;

			// aapt resource value: 0x7f0801f8
			public const int logbook_list_item_btn_info = 2131231224;

			// aapt resource value: 0x7f0801f6
			public const int logbook_list_item_icn_type = 2131231222;

			// aapt resource value: 0x7f0801f5
			public const int logbook_list_item_txt_time = 2131231221;

			// aapt resource value: 0x7f0801f7
			public const int logbook_list_item_txt_value = 2131231223;

			// aapt resource value: 0x7f080208
			public const int logbook_load_data_manual_button = 2131231240;

			// aapt resource value: 0x7f0801db
			public const int lowText = 2131231195;

			// aapt resource value: 0x7f080143
			public const int manual_manualWebView = 2131231043;

			// aapt resource value: 0x7f0800ea
			public const int markerImage = 2131230954;

			// aapt resource value: 0x7f0800eb
			public const int markerPropertyName = 2131230955;

			// aapt resource value: 0x7f0800e8
			public const int markersButton = 2131230952;

			// aapt resource value: 0x7f080187
			public const int max_bolus_values_spinner = 2131231111;

			// aapt resource value: 0x7f08020e
			public const int media_actions = 2131231246;

			// aapt resource value: 0x7f080020
			public const int middle = 2131230752;

			// aapt resource value: 0x7f080186
			public const int min_bolus_values_spinner = 2131231110;

			// aapt resource value: 0x7f08003a
			public const int mini = 2131230778;

			// aapt resource value: 0x7f080019
			public const int multiply = 2131230745;

			// aapt resource value: 0x7f0800ed
			public const int my_recycler_view = 2131230957;

			// aapt resource value: 0x7f080209
			public const int navItemsLayout = 2131231241;

			// aapt resource value: 0x7f080246
			public const int nav_about = 2131231302;

			// aapt resource value: 0x7f080238
			public const int nav_boluscalculator = 2131231288;

			// aapt resource value: 0x7f08023a
			public const int nav_dataentry = 2131231290;

			// aapt resource value: 0x7f080236
			public const int nav_lastvalue = 2131231286;

			// aapt resource value: 0x7f08023c
			public const int nav_logbook = 2131231292;

			// aapt resource value: 0x7f080244
			public const int nav_manual = 2131231300;

			// aapt resource value: 0x7f080240
			public const int nav_pdfreport = 2131231296;

			// aapt resource value: 0x7f080242
			public const int nav_settings = 2131231298;

			// aapt resource value: 0x7f08023e
			public const int nav_statistics = 2131231294;

			// aapt resource value: 0x7f08020a
			public const int navigationItemText = 2131231242;

			// aapt resource value: 0x7f080142
			public const int navigation_frame = 2131231042;

			// aapt resource value: 0x7f0801e9
			public const int navigation_header_container = 2131231209;

			// aapt resource value: 0x7f080233
			public const int navigation_view = 2131231283;

			// aapt resource value: 0x7f080024
			public const int never = 2131230756;

			// aapt resource value: 0x7f080013
			public const int none = 2131230739;

			// aapt resource value: 0x7f08000f
			public const int normal = 2131230735;

			// aapt resource value: 0x7f0800e9
			public const int note = 2131230953;

			// aapt resource value: 0x7f0800f1
			public const int noteImage = 2131230961;

			// aapt resource value: 0x7f0800f2
			public const int notePropertyName = 2131230962;

			// aapt resource value: 0x7f0801d9
			public const int openText = 2131231193;

			// aapt resource value: 0x7f08022e
			public const int pager = 2131231278;

			// aapt resource value: 0x7f08002b
			public const int parallax = 2131230763;

			// aapt resource value: 0x7f08006c
			public const int parentPanel = 2131230828;

			// aapt resource value: 0x7f08002c
			public const int pin = 2131230764;

			// aapt resource value: 0x7f080152
			public const int policyText = 2131231058;

			// aapt resource value: 0x7f080006
			public const int progress_circular = 2131230726;

			// aapt resource value: 0x7f080007
			public const int progress_horizontal = 2131230727;

			// aapt resource value: 0x7f08005f
			public const int pull_out = 2131230815;

			// aapt resource value: 0x7f08007a
			public const int radio = 2131230842;

			// aapt resource value: 0x7f08021e
			public const int renderSurface = 2131231262;

			// aapt resource value: 0x7f080033
			public const int right = 2131230771;

			// aapt resource value: 0x7f0800bb
			public const int save_toLogbook_button = 2131230907;

			// aapt resource value: 0x7f08001a
			public const int screen = 2131230746;

			// aapt resource value: 0x7f080029
			public const int scroll = 2131230761;

			// aapt resource value: 0x7f080074
			public const int scrollIndicatorDown = 2131230836;

			// aapt resource value: 0x7f080071
			public const int scrollIndicatorUp = 2131230833;

			// aapt resource value: 0x7f080072
			public const int scrollView = 2131230834;

			// aapt resource value: 0x7f08003c
			public const int scrollable = 2131230780;

			// aapt resource value: 0x7f080084
			public const int search_badge = 2131230852;

			// aapt resource value: 0x7f080083
			public const int search_bar = 2131230851;

			// aapt resource value: 0x7f080085
			public const int search_button = 2131230853;

			// aapt resource value: 0x7f08008a
			public const int search_close_btn = 2131230858;

			// aapt resource value: 0x7f080086
			public const int search_edit_frame = 2131230854;

			// aapt resource value: 0x7f08008c
			public const int search_go_btn = 2131230860;

			// aapt resource value: 0x7f080087
			public const int search_mag_icon = 2131230855;

			// aapt resource value: 0x7f080088
			public const int search_plate = 2131230856;

			// aapt resource value: 0x7f080089
			public const int search_src_text = 2131230857;

			// aapt resource value: 0x7f08008d
			public const int search_voice_btn = 2131230861;

			// aapt resource value: 0x7f08008e
			public const int select_dialog_listview = 2131230862;

			// aapt resource value: 0x7f0801a8
			public const int setup_content = 2131231144;

			// aapt resource value: 0x7f080079
			public const int shortcut = 2131230841;

			// aapt resource value: 0x7f080014
			public const int showCustom = 2131230740;

			// aapt resource value: 0x7f080015
			public const int showHome = 2131230741;

			// aapt resource value: 0x7f080016
			public const int showTitle = 2131230742;

			// aapt resource value: 0x7f0801e8
			public const int snackbar_action = 2131231208;

			// aapt resource value: 0x7f0801e7
			public const int snackbar_text = 2131231207;

			// aapt resource value: 0x7f08002a
			public const int snap = 2131230762;

			// aapt resource value: 0x7f08006b
			public const int spacer = 2131230827;

			// aapt resource value: 0x7f080008
			public const int split_action_bar = 2131230728;

			// aapt resource value: 0x7f08001b
			public const int src_atop = 2131230747;

			// aapt resource value: 0x7f08001c
			public const int src_in = 2131230748;

			// aapt resource value: 0x7f08001d
			public const int src_over = 2131230749;

			// aapt resource value: 0x7f080034
			public const int start = 2131230772;

			// aapt resource value: 0x7f080191
			public const int startCorTimeSpinner = 2131231121;

			// aapt resource value: 0x7f08020d
			public const int status_bar_latest_event_content = 2131231245;

			// aapt resource value: 0x7f08008b
			public const int submit_area = 2131230859;

			// aapt resource value: 0x7f08012e
			public const int swipeLayout = 2131231022;

			// aapt resource value: 0x7f08021b
			public const int switchWidget = 2131231259;

			// aapt resource value: 0x7f08022d
			public const int tabItemImageView = 2131231277;

			// aapt resource value: 0x7f08022c
			public const int tabItemTextView = 2131231276;

			// aapt resource value: 0x7f080010
			public const int tabMode = 2131230736;

			// aapt resource value: 0x7f080195
			public const int target_ic_ratio = 2131231125;

			// aapt resource value: 0x7f080215
			public const int text = 2131231253;

			// aapt resource value: 0x7f08022b
			public const int text1 = 2131231275;

			// aapt resource value: 0x7f080213
			public const int text2 = 2131231251;

			// aapt resource value: 0x7f080073
			public const int textSpacerNoButtons = 2131230835;

			// aapt resource value: 0x7f080151
			public const int textView1 = 2131231057;

			// aapt resource value: 0x7f080211
			public const int time = 2131231249;

			// aapt resource value: 0x7f0801d3
			public const int timePicker = 2131231187;

			// aapt resource value: 0x7f080069
			public const int title = 2131230825;

			// aapt resource value: 0x7f08006e
			public const int title_template = 2131230830;

			// aapt resource value: 0x7f080145
			public const int toolbar = 2131231045;

			// aapt resource value: 0x7f0801d5
			public const int tooltip_content_container = 2131231189;

			// aapt resource value: 0x7f080035
			public const int top = 2131230773;

			// aapt resource value: 0x7f08006d
			public const int topPanel = 2131230829;

			// aapt resource value: 0x7f0801e5
			public const int touch_outside = 2131231205;

			// aapt resource value: 0x7f0801e0
			public const int trackball_points_list = 2131231200;

			// aapt resource value: 0x7f08003f
			public const int triangle = 2131230783;

			// aapt resource value: 0x7f0801f4
			public const int txtGroupHeader = 2131231220;

			// aapt resource value: 0x7f080040
			public const int underline = 2131230784;

			// aapt resource value: 0x7f080009
			public const int up = 2131230729;

			// aapt resource value: 0x7f080017
			public const int useLogo = 2131230743;

			// aapt resource value: 0x7f080185
			public const int use_bolus_calc_switch = 2131231109;

			// aapt resource value: 0x7f08003e
			public const int vertical = 2131230782;

			// aapt resource value: 0x7f0800ce
			public const int viewPager = 2131230926;

			// aapt resource value: 0x7f0801c4
			public const int viewPagerIndicator = 2131231172;

			// aapt resource value: 0x7f08000a
			public const int view_offset_helper = 2131230730;

			// aapt resource value: 0x7f08008f
			public const int webview = 2131230863;

			// aapt resource value: 0x7f080025
			public const int withText = 2131230757;

			// aapt resource value: 0x7f080018
			public const int wrap_content = 2131230744;

			// aapt resource value: 0x7f0801dc
			public const int xText = 2131231196;

			// aapt resource value: 0x7f0801dd
			public const int yText = 2131231197;
		}
	}
}
#pragma warning restore 1591
