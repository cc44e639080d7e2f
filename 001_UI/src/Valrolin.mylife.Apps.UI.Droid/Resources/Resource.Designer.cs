#pragma warning disable 1591

namespace Valrolin.mylife.Apps.UI.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			// aapt resource value: 0x7f080300
			public const int CatsradListView = 2131231488;
			
			// aapt resource value: 0x7f080301
			public const int DialogHMIAskReadoutGarvodor_Cancel = 2131231489;
			
			// aapt resource value: 0x7f080302
			public const int DialogHMIAskReadoutGarvodor_DontImport = 2131231490;
			
			// aapt resource value: 0x7f080303
			public const int DialogHMIAskReadoutGarvodor_Message = 2131231491;
			
			// aapt resource value: 0x7f080304
			public const int DialogHMIAskReadoutGarvodor_YesPlease = 2131231492;
			
			// aapt resource value: 0x7f080305
			public const int DialogHMIDeleteProfile_Cancel = 2131231493;
			
			// aapt resource value: 0x7f080306
			public const int DialogHMIDeleteProfile_Confirm = 2131231494;
			
			// aapt resource value: 0x7f080307
			public const int DialogHMIDeleteProfile_Headline = 2131231495;
			
			// aapt resource value: 0x7f080308
			public const int DialogHMIDeleteProfile_Text = 2131231496;
			
			// aapt resource value: 0x7f080309
			public const int DialogHMIReadOutGarvodor_GarvodorData = 2131231497;
			
			// aapt resource value: 0x7f08030a
			public const int DialogPdfProgress_TextView_Message = 2131231498;
			
			// aapt resource value: 0x7f08030b
			public const int DialogReviewInsertLastBolus_Message = 2131231499;
			
			// aapt resource value: 0x7f08030c
			public const int DialogReviewInsertLastBolus_No = 2131231500;
			
			// aapt resource value: 0x7f08030d
			public const int DialogReviewInsertLastBolus_Yes = 2131231501;
			
			// aapt resource value: 0x7f08030e
			public const int HMISearch_SwitchOnTx = 2131231502;
			
			// aapt resource value: 0x7f08030f
			public const int HMISearch_TitleGarvodor = 2131231503;
			
			// aapt resource value: 0x7f080310
			public const int LsBluetoothSearching_Info2 = 2131231504;
			
			// aapt resource value: 0x7f080311
			public const int LsBluetoothSearching_Info3 = 2131231505;
			
			// aapt resource value: 0x7f080312
			public const int RadCartesianChartView1 = 2131231506;
			
			// aapt resource value: 0x7f080313
			public const int SelectProfileM600Cancel = 2131231507;
			
			// aapt resource value: 0x7f080314
			public const int SelectProfileM600Ok = 2131231508;
			
			// aapt resource value: 0x7f080315
			public const int bc_disabled_cancel_button = 2131231509;
			
			// aapt resource value: 0x7f080316
			public const int bc_disabled_go_to_sett_link = 2131231510;
			
			// aapt resource value: 0x7f080317
			public const int bc_disabled_message = 2131231511;
			
			// aapt resource value: 0x7f080318
			public const int btnCancel = 2131231512;
			
			// aapt resource value: 0x7f080319
			public const int btnInfo = 2131231513;
			
			// aapt resource value: 0x7f08031a
			public const int btnMessageCancel = 2131231514;
			
			// aapt resource value: 0x7f08031b
			public const int btnMessageConfirm = 2131231515;
			
			// aapt resource value: 0x7f08031c
			public const int btnNo = 2131231516;
			
			// aapt resource value: 0x7f08031d
			public const int btnNoAdd = 2131231517;
			
			// aapt resource value: 0x7f08031e
			public const int btnNoSave = 2131231518;
			
			// aapt resource value: 0x7f08031f
			public const int btnOK = 2131231519;
			
			// aapt resource value: 0x7f080320
			public const int btnRegister = 2131231520;
			
			// aapt resource value: 0x7f080321
			public const int btnSave = 2131231521;
			
			// aapt resource value: 0x7f080322
			public const int btnSignin = 2131231522;
			
			// aapt resource value: 0x7f080323
			public const int btnSync = 2131231523;
			
			// aapt resource value: 0x7f080324
			public const int btnUseCloud = 2131231524;
			
			// aapt resource value: 0x7f080325
			public const int btnUseThisApp = 2131231525;
			
			// aapt resource value: 0x7f080326
			public const int btnYes = 2131231526;
			
			// aapt resource value: 0x7f080327
			public const int btnYesAdd = 2131231527;
			
			// aapt resource value: 0x7f080328
			public const int btn_export = 2131231528;
			
			// aapt resource value: 0x7f080329
			public const int button_delete = 2131231529;
			
			// aapt resource value: 0x7f08032a
			public const int button_notify = 2131231530;
			
			// aapt resource value: 0x7f08032b
			public const int chart1 = 2131231531;
			
			// aapt resource value: 0x7f08032c
			public const int cntContent = 2131231532;
			
			// aapt resource value: 0x7f08032d
			public const int dataentry_markers = 2131231533;
			
			// aapt resource value: 0x7f08032e
			public const int datePickerDateDiag = 2131231534;
			
			// aapt resource value: 0x7f08032f
			public const int datePicker_From = 2131231535;
			
			// aapt resource value: 0x7f080330
			public const int datePicker_To = 2131231536;
			
			// aapt resource value: 0x7f080331
			public const int dialog_hmi_logbook_popup_info_ai = 2131231537;
			
			// aapt resource value: 0x7f080332
			public const int dialog_hmi_logbook_popup_info_ai_label = 2131231538;
			
			// aapt resource value: 0x7f080333
			public const int dialog_hmi_logbook_popup_info_marker = 2131231539;
			
			// aapt resource value: 0x7f080334
			public const int dialog_hmi_logbook_popup_info_marker_list = 2131231540;
			
			// aapt resource value: 0x7f080335
			public const int dialog_hmi_logbook_popup_info_notes = 2131231541;
			
			// aapt resource value: 0x7f080336
			public const int dialog_hmi_logbook_popup_info_notes_label = 2131231542;
			
			// aapt resource value: 0x7f080337
			public const int dialog_hmi_logbook_popup_info_ok = 2131231543;
			
			// aapt resource value: 0x7f080338
			public const int fragment_container = 2131231544;
			
			// aapt resource value: 0x7f080339
			public const int fragments_container = 2131231545;
			
			// aapt resource value: 0x7f08033a
			public const int frame_content = 2131231546;
			
			// aapt resource value: 0x7f08033b
			public const int gdpr_headerframeBase = 2131231547;
			
			// aapt resource value: 0x7f08033c
			public const int highChart = 2131231548;
			
			// aapt resource value: 0x7f08033d
			public const int hmi_logbook_popup_text_marker_label = 2131231549;
			
			// aapt resource value: 0x7f08033e
			public const int hmi_logbook_popup_text_marker_label_value = 2131231550;
			
			// aapt resource value: 0x7f08033f
			public const int hmi_logbook_popup_text_marker_value = 2131231551;
			
			// aapt resource value: 0x7f080340
			public const int hmi_review_lastbolusconfirmation_datetime = 2131231552;
			
			// aapt resource value: 0x7f080341
			public const int hmi_review_lastbolusconfirmation_message = 2131231553;
			
			// aapt resource value: 0x7f080342
			public const int hmi_review_lastbolusconfirmation_ok = 2131231554;
			
			// aapt resource value: 0x7f080343
			public const int hmi_review_lastbolusconfirmation_othervalue = 2131231555;
			
			// aapt resource value: 0x7f080344
			public const int hmi_review_lastbolusconfirmation_title = 2131231556;
			
			// aapt resource value: 0x7f080345
			public const int hmi_review_lastbolusconfirmation_value = 2131231557;
			
			// aapt resource value: 0x7f080346
			public const int iconMssage = 2131231558;
			
			// aapt resource value: 0x7f080347
			public const int imgIcon = 2131231559;
			
			// aapt resource value: 0x7f080348
			public const int lblInsulinUnites = 2131231560;
			
			// aapt resource value: 0x7f080349
			public const int legend = 2131231561;
			
			// aapt resource value: 0x7f08034a
			public const int listView = 2131231562;
			
			// aapt resource value: 0x7f08034b
			public const int lsline_device_image = 2131231563;
			
			// aapt resource value: 0x7f08034c
			public const int ltxEmailAddressLabel = 2131231564;
			
			// aapt resource value: 0x7f08034d
			public const int ltxSuggestion = 2131231565;
			
			// aapt resource value: 0x7f08034e
			public const int lvDevicesSyncList = 2131231566;
			
			// aapt resource value: 0x7f08034f
			public const int nav_data_entry = 2131231567;
			
			// aapt resource value: 0x7f080350
			public const int nav_home = 2131231568;
			
			// aapt resource value: 0x7f080351
			public const int nav_new_bolus_calculator = 2131231569;
			
			// aapt resource value: 0x7f080352
			public const int nav_pdf = 2131231570;
			
			// aapt resource value: 0x7f080353
			public const int nav_user_guide = 2131231571;
			
			// aapt resource value: 0x7f080354
			public const int nav_view = 2131231572;
			
			// aapt resource value: 0x7f080355
			public const int ok_button = 2131231573;
			
			// aapt resource value: 0x7f080356
			public const int pdfDocWebView = 2131231574;
			
			// aapt resource value: 0x7f080357
			public const int progressdialog_with_cancel_ButtonCancel = 2131231575;
			
			// aapt resource value: 0x7f080358
			public const int progressdialog_with_cancel_TextViewCaption = 2131231576;
			
			// aapt resource value: 0x7f080359
			public const int pumpTakenByPatientMsg = 2131231577;
			
			// aapt resource value: 0x7f08035a
			public const int pumpTakenByPatientQuestion = 2131231578;
			
			// aapt resource value: 0x7f08035b
			public const int quesbutton1 = 2131231579;
			
			// aapt resource value: 0x7f08035c
			public const int quesbutton2 = 2131231580;
			
			// aapt resource value: 0x7f08035d
			public const int settings_personal_data_birthday_edittext = 2131231581;
			
			// aapt resource value: 0x7f08035e
			public const int settings_target_blood_glucose_list = 2131231582;
			
			// aapt resource value: 0x7f08035f
			public const int settings_target_correction_factor_list = 2131231583;
			
			// aapt resource value: 0x7f080360
			public const int setupview_container = 2131231584;
			
			// aapt resource value: 0x7f080361
			public const int sharePDFimageButton = 2131231585;
			
			// aapt resource value: 0x7f080362
			public const int spacerCancelMessageButton = 2131231586;
			
			// aapt resource value: 0x7f080363
			public const int square_button_warning_subheader_yes_no_cancelbutton = 2131231587;
			
			// aapt resource value: 0x7f080364
			public const int square_button_warning_subheader_yes_no_deletedevice_cancelbutton = 2131231588;
			
			// aapt resource value: 0x7f080365
			public const int square_button_warning_subheader_yes_no_deletedevice_deletebutton = 2131231589;
			
			// aapt resource value: 0x7f080366
			public const int square_button_warning_subheader_yes_no_exitbutton = 2131231590;
			
			// aapt resource value: 0x7f080367
			public const int square_button_warning_subheader_yes_no_text = 2131231591;
			
			// aapt resource value: 0x7f080368
			public const int squarebutton_warningdialog_subheader = 2131231592;
			
			// aapt resource value: 0x7f080369
			public const int squarebutton_warningdialog_subheader_okbutton = 2131231593;
			
			// aapt resource value: 0x7f08036a
			public const int tableRow2 = 2131231594;
			
			// aapt resource value: 0x7f08036b
			public const int textLegend = 2131231595;
			
			// aapt resource value: 0x7f08036c
			public const int textView = 2131231596;
			
			// aapt resource value: 0x7f08036d
			public const int titles = 2131231597;
			
			// aapt resource value: 0x7f08036e
			public const int txtApplyingDialog = 2131231598;
			
			// aapt resource value: 0x7f08036f
			public const int txtDateCategory = 2131231599;
			
			// aapt resource value: 0x7f080370
			public const int txtDeviceId = 2131231600;
			
			// aapt resource value: 0x7f080371
			public const int txtDialogMessage = 2131231601;
			
			// aapt resource value: 0x7f080372
			public const int txtLastCalculationMessage = 2131231602;
			
			// aapt resource value: 0x7f080373
			public const int txtMessage = 2131231603;
			
			// aapt resource value: 0x7f080374
			public const int txtMessageTitle = 2131231604;
			
			// aapt resource value: 0x7f080375
			public const int txtPersonalDataTitle = 2131231605;
			
			// aapt resource value: 0x7f080376
			public const int txtTime = 2131231606;
			
			// aapt resource value: 0x7f080377
			public const int txtValue = 2131231607;
			
			// aapt resource value: 0x7f080378
			public const int txtYesAdd = 2131231608;
			
			// aapt resource value: 0x7f080379
			public const int valSuggestion = 2131231609;
			
			// aapt resource value: 0x7f08037a
			public const int valrolin_mylife_day_statistic_vertical_intake = 2131231610;
			
			// aapt resource value: 0x7f08037b
			public const int view_pager = 2131231611;
			
			// aapt resource value: 0x7f08037c
			public const int viewpager = 2131231612;
			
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
			
			// aapt resource value: 0x7f040100
			public const int ImportandMessageDialog = 2130968832;
			
			// aapt resource value: 0x7f040101
			public const int SettingsTargetItem = 2130968833;
			
			// aapt resource value: 0x7f040102
			public const int activity_loading = 2130968834;
			
			// aapt resource value: 0x7f040103
			public const int activity_menu = 2130968835;
			
			// aapt resource value: 0x7f040104
			public const int agb_and_terms = 2130968836;
			
			// aapt resource value: 0x7f040105
			public const int app_is_blocked = 2130968837;
			
			// aapt resource value: 0x7f040106
			public const int bolusCalculator__02_result = 2130968838;
			
			// aapt resource value: 0x7f040107
			public const int change_password = 2130968839;
			
			// aapt resource value: 0x7f040108
			public const int chooseProfileQuestionforPump = 2130968840;
			
			// aapt resource value: 0x7f040109
			public const int create_Cloud_Account_Terms_and_Privacy = 2130968841;
			
			// aapt resource value: 0x7f04010a
			public const int dashboard_layout = 2130968842;
			
			// aapt resource value: 0x7f04010b
			public const int dataentry = 2130968843;
			
			// aapt resource value: 0x7f04010c
			public const int date_and_time_control = 2130968844;
			
			// aapt resource value: 0x7f04010d
			public const int date_control = 2130968845;
			
			// aapt resource value: 0x7f04010e
			public const int datetodate_control = 2130968846;
			
			// aapt resource value: 0x7f04010f
			public const int device_detail_view = 2130968847;
			
			// aapt resource value: 0x7f040110
			public const int device_management_view = 2130968848;
			
			// aapt resource value: 0x7f040111
			public const int dialog_pdf_progress = 2130968849;
			
			// aapt resource value: 0x7f040112
			public const int fragment_aboutview = 2130968850;
			
			// aapt resource value: 0x7f040113
			public const int fragment_feedbackview = 2130968851;
			
			// aapt resource value: 0x7f040114
			public const int fragment_logbook = 2130968852;
			
			// aapt resource value: 0x7f040115
			public const int fragment_manual = 2130968853;
			
			// aapt resource value: 0x7f040116
			public const int fragment_pdfreport = 2130968854;
			
			// aapt resource value: 0x7f040117
			public const int fragment_settings_landingpage = 2130968855;
			
			// aapt resource value: 0x7f040118
			public const int fragment_statistics = 2130968856;
			
			// aapt resource value: 0x7f040119
			public const int fragment_statistics_bg = 2130968857;
			
			// aapt resource value: 0x7f04011a
			public const int fragment_statistics_insulin = 2130968858;
			
			// aapt resource value: 0x7f04011b
			public const int fragment_trendreportview = 2130968859;
			
			// aapt resource value: 0x7f04011c
			public const int gdpr_display_2 = 2130968860;
			
			// aapt resource value: 0x7f04011d
			public const int hmi_bc_disabled = 2130968861;
			
			// aapt resource value: 0x7f04011e
			public const int hmi_delete_profile = 2130968862;
			
			// aapt resource value: 0x7f04011f
			public const int hmi_logbook_info_popup = 2130968863;
			
			// aapt resource value: 0x7f040120
			public const int hmi_logbook_popup_additional_marker_entry = 2130968864;
			
			// aapt resource value: 0x7f040121
			public const int hmi_readout_garvodor = 2130968865;
			
			// aapt resource value: 0x7f040122
			public const int hmi_review_ioblastbolus = 2130968866;
			
			// aapt resource value: 0x7f040123
			public const int hmi_review_lastbolusconfirmation = 2130968867;
			
			// aapt resource value: 0x7f040124
			public const int hmi_search_garvodor = 2130968868;
			
			// aapt resource value: 0x7f040125
			public const int hmi_search_garvodor_readout = 2130968869;
			
			// aapt resource value: 0x7f040126
			public const int hmi_select_profile = 2130968870;
			
			// aapt resource value: 0x7f040127
			public const int hmi_square_button_warning_subheader = 2130968871;
			
			// aapt resource value: 0x7f040128
			public const int hmi_square_button_warning_subheader_yes_no = 2130968872;
			
			// aapt resource value: 0x7f040129
			public const int hmi_square_button_warning_subheader_yes_no_deletedevice = 2130968873;
			
			// aapt resource value: 0x7f04012a
			public const int info_bolus_calculator = 2130968874;
			
			// aapt resource value: 0x7f04012b
			public const int last_value_view = 2130968875;
			
			// aapt resource value: 0x7f04012c
			public const int layout_AddGarvodorDialog = 2130968876;
			
			// aapt resource value: 0x7f04012d
			public const int layout_AreYouApplyingNow = 2130968877;
			
			// aapt resource value: 0x7f04012e
			public const int layout_CloudtoKeepDialog = 2130968878;
			
			// aapt resource value: 0x7f04012f
			public const int layout_DeviceList = 2130968879;
			
			// aapt resource value: 0x7f040130
			public const int layout_DeviceListItem = 2130968880;
			
			// aapt resource value: 0x7f040131
			public const int layout_GarvoDorNotConnectToBolusCalc = 2130968881;
			
			// aapt resource value: 0x7f040132
			public const int layout_NotLoggedInOptionsDialog = 2130968882;
			
			// aapt resource value: 0x7f040133
			public const int layout_ReCalculate = 2130968883;
			
			// aapt resource value: 0x7f040134
			public const int layout_ResetPasswordConfirmation = 2130968884;
			
			// aapt resource value: 0x7f040135
			public const int login = 2130968885;
			
			// aapt resource value: 0x7f040136
			public const int main__01_menu = 2130968886;
			
			// aapt resource value: 0x7f040137
			public const int markers = 2130968887;
			
			// aapt resource value: 0x7f040138
			public const int onetouch_setup_fragment_welcome = 2130968888;
			
			// aapt resource value: 0x7f040139
			public const int profile_view = 2130968889;
			
			// aapt resource value: 0x7f04013a
			public const int progressdialog_with_cancel = 2130968890;
			
			// aapt resource value: 0x7f04013b
			public const int registration_form = 2130968891;
			
			// aapt resource value: 0x7f04013c
			public const int settings_avatar_selection = 2130968892;
			
			// aapt resource value: 0x7f04013d
			public const int settings_general = 2130968893;
			
			// aapt resource value: 0x7f04013e
			public const int settings_personal_data = 2130968894;
			
			// aapt resource value: 0x7f04013f
			public const int settings_target_blood_glucose = 2130968895;
			
			// aapt resource value: 0x7f040140
			public const int settings_target_blood_glucose_detail = 2130968896;
			
			// aapt resource value: 0x7f040141
			public const int settings_target_correction_factor = 2130968897;
			
			// aapt resource value: 0x7f040142
			public const int settings_target_correction_factor_detail = 2130968898;
			
			// aapt resource value: 0x7f040143
			public const int setup = 2130968899;
			
			// aapt resource value: 0x7f040144
			public const int setup_selection = 2130968900;
			
			// aapt resource value: 0x7f040145
			public const int splashView = 2130968901;
			
			// aapt resource value: 0x7f040146
			public const int swipe_target_content_layout = 2130968902;
			
			// aapt resource value: 0x7f040147
			public const int taget_icr_detail_view = 2130968903;
			
			// aapt resource value: 0x7f040148
			public const int taget_icr_view = 2130968904;
			
			// aapt resource value: 0x7f040149
			public const int termsAndConditions = 2130968905;
			
			// aapt resource value: 0x7f04014a
			public const int therapyCharts__02_pdfOverview = 2130968906;
			
			// aapt resource value: 0x7f04014b
			public const int therapy_settings = 2130968907;
			
			// aapt resource value: 0x7f04014c
			public const int timed_bolus_list = 2130968908;
			
			// aapt resource value: 0x7f04014d
			public const int tutorial = 2130968909;
			
			// aapt resource value: 0x7f04014e
			public const int tutorial_model = 2130968910;
			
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
			
			// aapt resource value: 0x7f0a0100
			public const int closeMenu = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int openMenu = 2131362049;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int MvxBind = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int MvxDropDownItemTemplate = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int MvxGroupItemTemplate = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int MvxItemTemplate = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int MvxLang = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int MvxSource = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int MvxTemplate = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int MvxTemplateSelector = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int layoutManager = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int reverseLayout = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int spanCount = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int stackFromEnd = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int vpiCirclePageIndicatorStyle = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int vpiTabPageIndicatorStyle = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int vpiTabTextStyle = 2130771982;
			
			// aapt resource value: 0x7f01000f
			public const int vpiTitlePageIndicatorStyle = 2130771983;
			
			// aapt resource value: 0x7f010010
			public const int vpi_centered = 2130771984;
			
			// aapt resource value: 0x7f010011
			public const int vpi_clipPadding = 2130771985;
			
			// aapt resource value: 0x7f010012
			public const int vpi_fillColor = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int vpi_footerColor = 2130771987;
			
			// aapt resource value: 0x7f010014
			public const int vpi_footerIndicatorHeight = 2130771988;
			
			// aapt resource value: 0x7f010015
			public const int vpi_footerIndicatorStyle = 2130771989;
			
			// aapt resource value: 0x7f010016
			public const int vpi_footerIndicatorUnderlinePadding = 2130771990;
			
			// aapt resource value: 0x7f010017
			public const int vpi_footerLineHeight = 2130771991;
			
			// aapt resource value: 0x7f010018
			public const int vpi_footerPadding = 2130771992;
			
			// aapt resource value: 0x7f010019
			public const int vpi_orientation = 2130771993;
			
			// aapt resource value: 0x7f01001a
			public const int vpi_pageColor = 2130771994;
			
			// aapt resource value: 0x7f01001b
			public const int vpi_radius = 2130771995;
			
			// aapt resource value: 0x7f01001c
			public const int vpi_selectedBold = 2130771996;
			
			// aapt resource value: 0x7f01001d
			public const int vpi_selectedColor = 2130771997;
			
			// aapt resource value: 0x7f01001e
			public const int vpi_snap = 2130771998;
			
			// aapt resource value: 0x7f01001f
			public const int vpi_strokeColor = 2130771999;
			
			// aapt resource value: 0x7f010020
			public const int vpi_strokeWidth = 2130772000;
			
			// aapt resource value: 0x7f010021
			public const int vpi_textColor = 2130772001;
			
			// aapt resource value: 0x7f010022
			public const int vpi_textSize = 2130772002;
			
			// aapt resource value: 0x7f010023
			public const int vpi_titlePadding = 2130772003;
			
			// aapt resource value: 0x7f010024
			public const int vpi_topPadding = 2130772004;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f0d0000
			public const int default_circle_indicator_centered = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int default_circle_indicator_snap = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int default_title_indicator_selected_bold = 2131558402;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f0e0000
			public const int cBasalColorGradientLight = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int cChartBGHigh = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int cChartBGLow = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int cChartBGWithin = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int colorPrimary = 2131623940;
			
			// aapt resource value: 0x7f0e0005
			public const int default_circle_indicator_fill_color = 2131623941;
			
			// aapt resource value: 0x7f0e0006
			public const int default_circle_indicator_page_color = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int default_circle_indicator_stroke_color = 2131623943;
			
			// aapt resource value: 0x7f0e0008
			public const int default_title_indicator_footer_color = 2131623944;
			
			// aapt resource value: 0x7f0e0009
			public const int default_title_indicator_selected_color = 2131623945;
			
			// aapt resource value: 0x7f0e000a
			public const int default_title_indicator_text_color = 2131623946;
			
			// aapt resource value: 0x7f0e000b
			public const int normal_text_color = 2131623947;
			
			// aapt resource value: 0x7f0e000c
			public const int overlimit_text_color = 2131623948;
			
			// aapt resource value: 0x7f0e000d
			public const int valrolin_mylife_color_diamond_grey = 2131623949;
			
			// aapt resource value: 0x7f0e000e
			public const int valrolin_mylife_color_pisces_grey = 2131623950;
			
			// aapt resource value: 0x7f0e000f
			public const int valrolin_mylife_color_rational_grey = 2131623951;
			
			// aapt resource value: 0x7f0e0010
			public const int valrolin_yellow = 2131623952;
			
			// aapt resource value: 0x7f0e0011
			public const int vpi__background_holo_dark = 2131623953;
			
			// aapt resource value: 0x7f0e0012
			public const int vpi__background_holo_light = 2131623954;
			
			// aapt resource value: 0x7f0e0013
			public const int vpi__bright_foreground_disabled_holo_dark = 2131623955;
			
			// aapt resource value: 0x7f0e0014
			public const int vpi__bright_foreground_disabled_holo_light = 2131623956;
			
			// aapt resource value: 0x7f0e0015
			public const int vpi__bright_foreground_holo_dark = 2131623957;
			
			// aapt resource value: 0x7f0e0016
			public const int vpi__bright_foreground_holo_light = 2131623958;
			
			// aapt resource value: 0x7f0e0017
			public const int vpi__bright_foreground_inverse_holo_dark = 2131623959;
			
			// aapt resource value: 0x7f0e0018
			public const int vpi__bright_foreground_inverse_holo_light = 2131623960;
			
			// aapt resource value: 0x7f0e0019
			public const int vpi__dark_theme = 2131623961;
			
			// aapt resource value: 0x7f0e001a
			public const int vpi__light_theme = 2131623962;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f100000
			public const int default_circle_indicator_radius = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int default_circle_indicator_stroke_width = 2131755009;
			
			// aapt resource value: 0x7f100002
			public const int default_title_indicator_clip_padding = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int default_title_indicator_footer_indicator_height = 2131755011;
			
			// aapt resource value: 0x7f100004
			public const int default_title_indicator_footer_indicator_underline_padding = 2131755012;
			
			// aapt resource value: 0x7f100005
			public const int default_title_indicator_footer_line_height = 2131755013;
			
			// aapt resource value: 0x7f100006
			public const int default_title_indicator_footer_padding = 2131755014;
			
			// aapt resource value: 0x7f100007
			public const int default_title_indicator_text_size = 2131755015;
			
			// aapt resource value: 0x7f100008
			public const int default_title_indicator_title_padding = 2131755016;
			
			// aapt resource value: 0x7f100009
			public const int default_title_indicator_top_padding = 2131755017;
			
			// aapt resource value: 0x7f10000a
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131755018;
			
			// aapt resource value: 0x7f10000b
			public const int item_touch_helper_swipe_escape_max_velocity = 2131755019;
			
			// aapt resource value: 0x7f10000c
			public const int item_touch_helper_swipe_escape_velocity = 2131755020;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int custom_tab_indicator = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int custom_tab_indicator_focused = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int custom_tab_indicator_selected = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int custom_tab_indicator_selected_focused = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int custom_tab_indicator_selected_pressed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int custom_tab_indicator_unselected = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int custom_tab_indicator_unselected_focused = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int custom_tab_indicator_unselected_pressed = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_arrow_back = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_hamburger_menu_24dp = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int icon_error = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int icon_infowhite = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int icon_warningcircle = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int vpi__tab_indicator = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int vpi__tab_selected_focused_holo = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int vpi__tab_selected_holo = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int vpi__tab_selected_pressed_holo = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int vpi__tab_unselected_focused_holo = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int vpi__tab_unselected_holo = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int vpi__tab_unselected_pressed_holo = 2130837523;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f110000
			public const int CustomCirclePageIndicator = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int CustomTabPageIndicator = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int CustomTabPageIndicator_Text = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int CustomTitlePageIndicator = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int StyledIndicators = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int TextAppearance_TabPageIndicator = 2131820549;
			
			// aapt resource value: 0x7f110006
			public const int Theme_PageIndicatorDefaults = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int Widget = 2131820551;
			
			// aapt resource value: 0x7f110008
			public const int Widget_CirclePageIndicator = 2131820552;
			
			// aapt resource value: 0x7f110009
			public const int Widget_TabPageIndicator = 2131820553;
			
			// aapt resource value: 0x7f11000a
			public const int Widget_TabPageIndicator_Text = 2131820554;
			
			// aapt resource value: 0x7f11000b
			public const int Widget_TitlePageIndicator = 2131820555;
			
			// aapt resource value: 0x7f11000c
			public const int intercept_suggestion_background = 2131820556;
			
			// aapt resource value: 0x7f11000d
			public const int intercept_suggestion_commentstyle = 2131820557;
			
			// aapt resource value: 0x7f11000e
			public const int intercept_suggestion_donebuttonstyle = 2131820558;
			
			// aapt resource value: 0x7f11000f
			public const int intercept_suggestion_headerstyle = 2131820559;
			
			// aapt resource value: 0x7f110010
			public const int intercept_suggestion_idstyle = 2131820560;
			
		}
		
		public partial class Styleable {
			
			public static int[] CirclePageIndicator = new int[] {
					2130771984,
					2130771986,
					2130771993,
					2130771994,
					2130771995,
					2130771998,
					2130771999,
					2130772000};
			
			// aapt resource value: 0
			public const int CirclePageIndicator_vpi_centered = 0;
			
			// aapt resource value: 1
			public const int CirclePageIndicator_vpi_fillColor = 1;
			
			// aapt resource value: 2
			public const int CirclePageIndicator_vpi_orientation = 2;
			
			// aapt resource value: 3
			public const int CirclePageIndicator_vpi_pageColor = 3;
			
			// aapt resource value: 4
			public const int CirclePageIndicator_vpi_radius = 4;
			
			// aapt resource value: 5
			public const int CirclePageIndicator_vpi_snap = 5;
			
			// aapt resource value: 6
			public const int CirclePageIndicator_vpi_strokeColor = 6;
			
			// aapt resource value: 7
			public const int CirclePageIndicator_vpi_strokeWidth = 7;
			
			public static int[] MvxBinding = new int[] {
					2130771968,
					2130771972};
			
			// aapt resource value: 0
			public const int MvxBinding_MvxBind = 0;
			
			// aapt resource value: 1
			public const int MvxBinding_MvxLang = 1;
			
			public static int[] MvxControl = new int[] {
					2130771974};
			
			// aapt resource value: 0
			public const int MvxControl_MvxTemplate = 0;
			
			public static int[] MvxExpandableListView = new int[] {
					2130771970};
			
			// aapt resource value: 0
			public const int MvxExpandableListView_MvxGroupItemTemplate = 0;
			
			public static int[] MvxImageView = new int[] {
					2130771973};
			
			// aapt resource value: 0
			public const int MvxImageView_MvxSource = 0;
			
			public static int[] MvxListView = new int[] {
					2130771969,
					2130771971};
			
			// aapt resource value: 0
			public const int MvxListView_MvxDropDownItemTemplate = 0;
			
			// aapt resource value: 1
			public const int MvxListView_MvxItemTemplate = 1;
			
			public static int[] MvxRecyclerView = new int[] {
					2130771975};
			
			// aapt resource value: 0
			public const int MvxRecyclerView_MvxTemplateSelector = 0;
			
			public static int[] RecyclerView = new int[] {
					16842948,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 0
			public const int RecyclerView_android_orientation = 0;
			
			// aapt resource value: 1
			public const int RecyclerView_layoutManager = 1;
			
			// aapt resource value: 2
			public const int RecyclerView_reverseLayout = 2;
			
			// aapt resource value: 3
			public const int RecyclerView_spanCount = 3;
			
			// aapt resource value: 4
			public const int RecyclerView_stackFromEnd = 4;
			
			public static int[] TitlePageIndicator = new int[] {
					2130771985,
					2130771987,
					2130771988,
					2130771989,
					2130771990,
					2130771991,
					2130771992,
					2130771996,
					2130771997,
					2130772001,
					2130772002,
					2130772003,
					2130772004};
			
			// aapt resource value: 0
			public const int TitlePageIndicator_vpi_clipPadding = 0;
			
			// aapt resource value: 1
			public const int TitlePageIndicator_vpi_footerColor = 1;
			
			// aapt resource value: 2
			public const int TitlePageIndicator_vpi_footerIndicatorHeight = 2;
			
			// aapt resource value: 3
			public const int TitlePageIndicator_vpi_footerIndicatorStyle = 3;
			
			// aapt resource value: 4
			public const int TitlePageIndicator_vpi_footerIndicatorUnderlinePadding = 4;
			
			// aapt resource value: 5
			public const int TitlePageIndicator_vpi_footerLineHeight = 5;
			
			// aapt resource value: 6
			public const int TitlePageIndicator_vpi_footerPadding = 6;
			
			// aapt resource value: 7
			public const int TitlePageIndicator_vpi_selectedBold = 7;
			
			// aapt resource value: 8
			public const int TitlePageIndicator_vpi_selectedColor = 8;
			
			// aapt resource value: 9
			public const int TitlePageIndicator_vpi_textColor = 9;
			
			// aapt resource value: 10
			public const int TitlePageIndicator_vpi_textSize = 10;
			
			// aapt resource value: 11
			public const int TitlePageIndicator_vpi_titlePadding = 11;
			
			// aapt resource value: 12
			public const int TitlePageIndicator_vpi_topPadding = 12;
			
			public static int[] ViewPagerIndicator = new int[] {
					2130771980,
					2130771981,
					2130771982,
					2130771983};
			
			// aapt resource value: 0
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			
			// aapt resource value: 1
			public const int ViewPagerIndicator_vpiTabPageIndicatorStyle = 1;
			
			// aapt resource value: 2
			public const int ViewPagerIndicator_vpiTabTextStyle = 2;
			
			// aapt resource value: 3
			public const int ViewPagerIndicator_vpiTitlePageIndicatorStyle = 3;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
