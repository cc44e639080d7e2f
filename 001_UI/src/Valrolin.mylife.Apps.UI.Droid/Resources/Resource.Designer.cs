#pragma warning disable 1591

namespace Valrolin.mylife.Apps.UI.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f0c0009
			public const int BolusCalcEntryLayoutWeight = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int BolusCalcOutputLayoutWeight = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int Settings_Weight_Left = 2131492875;
			
			// aapt resource value: 0x7f0c000c
			public const int Settings_Weight_Right = 2131492876;
			
			// aapt resource value: 0x7f0c0001
			public const int abc_config_activityDefaultDur = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int abc_config_activityShortDur = 2131492866;
			
			// aapt resource value: 0x7f0c0000
			public const int abc_max_action_buttons = 2131492864;
			
			// aapt resource value: 0x7f0c0006
			public const int bottom_sheet_slide_duration = 2131492870;
			
			// aapt resource value: 0x7f0c0003
			public const int cancel_button_image_alpha = 2131492867;
			
			// aapt resource value: 0x7f0c0007
			public const int default_circle_indicator_orientation = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int default_title_indicator_footer_indicator_style = 2131492872;
			
			// aapt resource value: 0x7f0c0005
			public const int design_snackbar_text_max_lines = 2131492869;
			
			// aapt resource value: 0x7f0c0004
			public const int status_bar_notification_info_maxnum = 2131492868;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_bar_view_list_nav_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_item_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_menu_layout = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_bar = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_action_mode_close_item_material = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_activity_chooser_view_list_item = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_button_bar_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_dialog_title_material = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_expanded_menu_layout = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_checkbox = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_icon = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_layout = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_radio = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_popup_menu_item_layout = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_screen_content_include = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_screen_simple = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_simple_overlay_action_mode = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_toolbar = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_search_dropdown_item_icons_2line = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_search_view = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_select_dialog_material = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int activity_webview = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int cAboutView = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int cAddGarvodorDialog = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int cAGBAndTermsView = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int cAppIsBlockedView = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int cAreYouAppliyingNowDialog = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int cAvatarSelection_Item = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int cBackButtonHeader = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int cBolusCalculatorDisabledDialog = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int cBolusCalculatorView = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int cCancelConfirmHeader = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int cCancelHeader = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int cCancelInfoHeader = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int cChangePasswordView = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int cChooseOnlineOrLocalProfileToKeepDialog = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int cChoosePatientForGarvoDorDialog = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int cCloudSynchDialog = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int cCreateCloudAccountTermsAndPrivacyView = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int cDashBoardView = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int cDataEntryHeader = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int cDataEntryView = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int cDateToDatePicker = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int cDeleteProfileDialog = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int cDevicesListDialog = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int cDevicesListPopupItem = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int cDoYouWantToDeleteOnlineAccount = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int cDoYouWantToReadOutGarvodor = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int cDoYouWantToRecalculateBolusDialog = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int cFeedbackView = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int cImportFromGarvodor = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int cInfoBolusCalculatorView = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int cInfoDialog = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int cInsertLastBolusDialog = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int cItem_Marker = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int cItem_Marker_Image = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int cItem_Profile = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int cItem_Spiner = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int cItem_SpinnerDropDown = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int cItem_Statistic = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int cLastValueView = 2130968640;
			
			// aapt resource value: 0x7f040041
			public const int clogbook_header_template = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int clogbook_item_template = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int cLogbookInfoPopup = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int cLogbookPopupMarkerItem = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int cLogbookView = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int cLoginHeader = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int cLoginView = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int cMainView = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int cManualView = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int cMarkersView = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int cMenuHeader = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int cMessageDialog = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int cNewGdprView = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int cNotLoggedInOptionsDialog = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int cPDFExportWaitingDialog = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int cPDFReportDetailView = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int cPDFReportView = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int cProfilesView = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int cRateAppDialog = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int cRegistrationFormView = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int cSearchingForGarvodor = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int cSelectProfileDialog = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int cSettings_Spinner = 2130968663;
			
			// aapt resource value: 0x7f040058
			public const int cSettings_SpinnerDropDown = 2130968664;
			
			// aapt resource value: 0x7f040059
			public const int cSettings_Target_SpinnerDropDown = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int cSettingsAvatarSelection = 2130968666;
			
			// aapt resource value: 0x7f04005b
			public const int cSettingsDeviceDetailView = 2130968667;
			
			// aapt resource value: 0x7f04005c
			public const int cSettingsDeviceHeader = 2130968668;
			
			// aapt resource value: 0x7f04005d
			public const int cSettingsDeviceManagementView = 2130968669;
			
			// aapt resource value: 0x7f04005e
			public const int cSettingsGeneralView = 2130968670;
			
			// aapt resource value: 0x7f04005f
			public const int cSettingsHeader = 2130968671;
			
			// aapt resource value: 0x7f040060
			public const int cSettingsLandingPage = 2130968672;
			
			// aapt resource value: 0x7f040061
			public const int cSettingsPersonalDataView = 2130968673;
			
			// aapt resource value: 0x7f040062
			public const int cSettingsSuggestedBolusCalculator = 2130968674;
			
			// aapt resource value: 0x7f040063
			public const int cSettingsTargetBloodGlucoseDetailView = 2130968675;
			
			// aapt resource value: 0x7f040064
			public const int cSettingsTargetBloodGlucoseView = 2130968676;
			
			// aapt resource value: 0x7f040065
			public const int cSettingsTargetCorrectionFactorDetailView = 2130968677;
			
			// aapt resource value: 0x7f040066
			public const int cSettingsTargetCorrectionFactorView = 2130968678;
			
			// aapt resource value: 0x7f040067
			public const int cSettingsTargetICRatioDetailView = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int cSettingsTargetICRatioView = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int cSettingsTherapyView = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int cSetupSelectionView = 2130968682;
			
			// aapt resource value: 0x7f04006b
			public const int cSetupView = 2130968683;
			
			// aapt resource value: 0x7f04006c
			public const int cSetupWelcomeView = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int cStatisticsBGView = 2130968685;
			
			// aapt resource value: 0x7f04006e
			public const int cStatisticsDayView = 2130968686;
			
			// aapt resource value: 0x7f04006f
			public const int cStatisticsInsulinView = 2130968687;
			
			// aapt resource value: 0x7f040070
			public const int cStatisticsView = 2130968688;
			
			// aapt resource value: 0x7f040071
			public const int cStatisticTimeFrameItem_Spiner = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int cStatisticTimeFrameItem_SpinnerDropDown = 2130968690;
			
			// aapt resource value: 0x7f040073
			public const int cTermsAndConditionsView = 2130968691;
			
			// aapt resource value: 0x7f040074
			public const int cTimeFrameItem_Spiner = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int cTimeFrameItem_SpinnerDropDown = 2130968693;
			
			// aapt resource value: 0x7f040076
			public const int cTrendReportView = 2130968694;
			
			// aapt resource value: 0x7f040077
			public const int cTutorialHeader = 2130968695;
			
			// aapt resource value: 0x7f040078
			public const int cTutorialLayout = 2130968696;
			
			// aapt resource value: 0x7f040079
			public const int cTutorialView = 2130968697;
			
			// aapt resource value: 0x7f04007a
			public const int cWarningDialog = 2130968698;
			
			// aapt resource value: 0x7f04007b
			public const int cGarvoDorNotConnectedToBolusCalc = 2130968699;
			
			// aapt resource value: 0x7f04007c
			public const int date_and_time_picker = 2130968700;
			
			// aapt resource value: 0x7f04007d
			public const int date_picker = 2130968701;
			
			// aapt resource value: 0x7f04007e
			public const int default_tooltip_content = 2130968702;
			
			// aapt resource value: 0x7f04007f
			public const int default_tooltip_ohlc_content = 2130968703;
			
			// aapt resource value: 0x7f040080
			public const int default_tooltip_scatter_bubble_content = 2130968704;
			
			// aapt resource value: 0x7f040081
			public const int default_tooltip_scatter_content = 2130968705;
			
			// aapt resource value: 0x7f040082
			public const int default_trackball_content = 2130968706;
			
			// aapt resource value: 0x7f040083
			public const int default_trackball_item_content = 2130968707;
			
			// aapt resource value: 0x7f040084
			public const int DeleteActiveDeviceDialog = 2130968708;
			
			// aapt resource value: 0x7f040085
			public const int design_bottom_sheet_dialog = 2130968709;
			
			// aapt resource value: 0x7f040086
			public const int design_layout_snackbar = 2130968710;
			
			// aapt resource value: 0x7f040087
			public const int design_layout_snackbar_include = 2130968711;
			
			// aapt resource value: 0x7f040088
			public const int design_layout_tab_icon = 2130968712;
			
			// aapt resource value: 0x7f040089
			public const int design_layout_tab_text = 2130968713;
			
			// aapt resource value: 0x7f04008a
			public const int design_menu_item_action_area = 2130968714;
			
			// aapt resource value: 0x7f04008b
			public const int design_navigation_item = 2130968715;
			
			// aapt resource value: 0x7f04008c
			public const int design_navigation_item_header = 2130968716;
			
			// aapt resource value: 0x7f04008d
			public const int design_navigation_item_separator = 2130968717;
			
			// aapt resource value: 0x7f04008e
			public const int design_navigation_item_subheader = 2130968718;
			
			// aapt resource value: 0x7f04008f
			public const int design_navigation_menu = 2130968719;
			
			// aapt resource value: 0x7f040090
			public const int design_navigation_menu_item = 2130968720;
			
			// aapt resource value: 0x7f040091
			public const int DoYouWantToExitDialog = 2130968721;
			
			// aapt resource value: 0x7f040092
			public const int drawer_blur_fade_layer = 2130968722;
			
			// aapt resource value: 0x7f040093
			public const int empty = 2130968723;
			
			// aapt resource value: 0x7f040094
			public const int example_list_swipe_actions_buttons = 2130968724;
			
			// aapt resource value: 0x7f040095
			public const int example_list_view_group_header = 2130968725;
			
			// aapt resource value: 0x7f040096
			public const int example_list_view_item_swipe_layout = 2130968726;
			
			// aapt resource value: 0x7f040097
			public const int ImportantMessageDialogLayout = 2130968727;
			
			// aapt resource value: 0x7f040098
			public const int intercept_suggestion_layout = 2130968728;
			
			// aapt resource value: 0x7f040099
			public const int LastBolusConfirmation = 2130968729;
			
			// aapt resource value: 0x7f04009a
			public const int legend_item_view = 2130968730;
			
			// aapt resource value: 0x7f04009b
			public const int logbook_list_view_group_header = 2130968731;
			
			// aapt resource value: 0x7f04009c
			public const int logbook_load_data_manual = 2130968732;
			
			// aapt resource value: 0x7f04009d
			public const int navigation_drawer_content = 2130968733;
			
			// aapt resource value: 0x7f04009e
			public const int navigation_item_view = 2130968734;
			
			// aapt resource value: 0x7f04009f
			public const int notification_media_action = 2130968735;
			
			// aapt resource value: 0x7f0400a0
			public const int notification_media_cancel_action = 2130968736;
			
			// aapt resource value: 0x7f0400a1
			public const int notification_template_big_media = 2130968737;
			
			// aapt resource value: 0x7f0400a2
			public const int notification_template_big_media_narrow = 2130968738;
			
			// aapt resource value: 0x7f0400a3
			public const int notification_template_lines = 2130968739;
			
			// aapt resource value: 0x7f0400a4
			public const int notification_template_media = 2130968740;
			
			// aapt resource value: 0x7f0400a5
			public const int notification_template_part_chronometer = 2130968741;
			
			// aapt resource value: 0x7f0400a6
			public const int notification_template_part_time = 2130968742;
			
			// aapt resource value: 0x7f0400a7
			public const int ohlc_trackball_item_content = 2130968743;
			
			// aapt resource value: 0x7f0400a8
			public const int on_demand_automatic = 2130968744;
			
			// aapt resource value: 0x7f0400a9
			public const int on_demand_manual = 2130968745;
			
			// aapt resource value: 0x7f0400aa
			public const int preference = 2130968746;
			
			// aapt resource value: 0x7f0400ab
			public const int preference_category = 2130968747;
			
			// aapt resource value: 0x7f0400ac
			public const int preference_category_material = 2130968748;
			
			// aapt resource value: 0x7f0400ad
			public const int preference_dialog_edittext = 2130968749;
			
			// aapt resource value: 0x7f0400ae
			public const int preference_information = 2130968750;
			
			// aapt resource value: 0x7f0400af
			public const int preference_information_material = 2130968751;
			
			// aapt resource value: 0x7f0400b0
			public const int preference_list_fragment = 2130968752;
			
			// aapt resource value: 0x7f0400b1
			public const int preference_material = 2130968753;
			
			// aapt resource value: 0x7f0400b2
			public const int preference_recyclerview = 2130968754;
			
			// aapt resource value: 0x7f0400b3
			public const int preference_widget_checkbox = 2130968755;
			
			// aapt resource value: 0x7f0400b4
			public const int preference_widget_switch = 2130968756;
			
			// aapt resource value: 0x7f0400b5
			public const int preference_widget_switch_compat = 2130968757;
			
			// aapt resource value: 0x7f0400b6
			public const int radchartbase = 2130968758;
			
			// aapt resource value: 0x7f0400b7
			public const int radlegendcontrol = 2130968759;
			
			// aapt resource value: 0x7f0400b8
			public const int range_trackball_item_content = 2130968760;
			
			// aapt resource value: 0x7f0400b9
			public const int ResetPasswortConfirmationDialog = 2130968761;
			
			// aapt resource value: 0x7f0400ba
			public const int select_dialog_item_material = 2130968762;
			
			// aapt resource value: 0x7f0400bb
			public const int select_dialog_multichoice_material = 2130968763;
			
			// aapt resource value: 0x7f0400bc
			public const int select_dialog_singlechoice_material = 2130968764;
			
			// aapt resource value: 0x7f0400bd
			public const int settings_device_listitem = 2130968765;
			
			// aapt resource value: 0x7f0400be
			public const int settingstargetbloodglucoseitem = 2130968766;
			
			// aapt resource value: 0x7f0400bf
			public const int simple_empty_content = 2130968767;
			
			// aapt resource value: 0x7f0400c0
			public const int simple_group_header_item = 2130968768;
			
			// aapt resource value: 0x7f0400c1
			public const int simple_list_item = 2130968769;
			
			// aapt resource value: 0x7f0400c2
			public const int SplashScreen = 2130968770;
			
			// aapt resource value: 0x7f0400c3
			public const int support_simple_spinner_dropdown_item = 2130968771;
			
			// aapt resource value: 0x7f0400c4
			public const int tab_item_view = 2130968772;
			
			// aapt resource value: 0x7f0400c5
			public const int themed_circles = 2130968773;
			
			// aapt resource value: 0x7f0400c6
			public const int themed_titles = 2130968774;
			
			// aapt resource value: 0x7f0400c7
			public const int toolbar_actionbar = 2130968775;
			
			// aapt resource value: 0x7f0400c8
			public const int tooltip_container = 2130968776;
			
			// aapt resource value: 0x7f0400c9
			public const int trackball_container = 2130968777;
			
			// aapt resource value: 0x7f0400ca
			public const int trial_message = 2130968778;
			
			// aapt resource value: 0x7f0400cb
			public const int vpi__tab = 2130968779;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int fragment_navigation = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int fragment_navigation_header = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int navigation_drawer = 2131689474;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int Icon = 2130903040;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0a0020
			public const int ApplicationName = 2131361824;
			
			// aapt resource value: 0x7f0a001f
			public const int Hello = 2131361823;
			
			// aapt resource value: 0x7f0a0002
			public const int abc_action_bar_home_description = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int abc_action_bar_home_description_format = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int abc_action_bar_home_subtitle_description_format = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int abc_action_bar_up_description = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int abc_action_menu_overflow_description = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int abc_action_mode_done = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int abc_activity_chooser_view_see_all = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int abc_activitychooserview_choose_application = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int abc_capital_off = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int abc_capital_on = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int abc_search_hint = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int abc_searchview_description_clear = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int abc_searchview_description_query = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int abc_searchview_description_search = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int abc_searchview_description_submit = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int abc_searchview_description_voice = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int abc_shareactionprovider_share_with = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int abc_shareactionprovider_share_with_application = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int abc_toolbar_collapse_description = 2131361812;
			
			// aapt resource value: 0x7f0a0025
			public const int action_settings = 2131361829;
			
			// aapt resource value: 0x7f0a0023
			public const int app_name = 2131361827;
			
			// aapt resource value: 0x7f0a0016
			public const int appbar_scrolling_view_behavior = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int bottom_sheet_behavior = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int character_counter_pattern = 2131361816;
			
			// aapt resource value: 0x7f0a0026
			public const int classmates = 2131361830;
			
			// aapt resource value: 0x7f0a0028
			public const int drawer_close = 2131361832;
			
			// aapt resource value: 0x7f0a0027
			public const int drawer_open = 2131361831;
			
			// aapt resource value: 0x7f0a0022
			public const int hello = 2131361826;
			
			// aapt resource value: 0x7f0a0024
			public const int hello_world = 2131361828;
			
			// aapt resource value: 0x7f0a0021
			public const int library_name = 2131361825;
			
			// aapt resource value: 0x7f0a001c
			public const int list_view_default_empty_content = 2131361820;
			
			// aapt resource value: 0x7f0a001b
			public const int on_demand_manual_button_busy = 2131361819;
			
			// aapt resource value: 0x7f0a001a
			public const int on_demand_manual_button_idle = 2131361818;
			
			// aapt resource value: 0x7f0a0015
			public const int status_bar_notification_info_overflow = 2131361813;
			
			// aapt resource value: 0x7f0a0019
			public const int title_activity_webview = 2131361817;
			
			// aapt resource value: 0x7f0a001d
			public const int trial_message = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int trial_message_caption = 2131361822;
			
			// aapt resource value: 0x7f0a0000
			public const int v7_preference_off = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int v7_preference_on = 2131361793;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
