#pragma warning disable 1591

namespace Valrolin.mylife.Apps.UI.Droid
{
	/// <summary>
	///  Wrapper for all resources of this solution
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::AuditApp.Android.Resource.Id.intercept_suggestion_comment = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.intercept_suggestion_comment;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_done = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.intercept_suggestion_done;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_header = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.intercept_suggestion_header;
			global::AuditApp.Android.Resource.Id.intercept_suggestion_id = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.intercept_suggestion_id;
			global::AuditApp.Android.Resource.Layout.intercept_suggestion_layout = global::Valrolin.mylife.Apps.UI.Droid.Resource.Layout.intercept_suggestion_layout;
			global::AuditApp.Android.Resource.String.library_name = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.library_name;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_background = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.intercept_suggestion_background;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_commentstyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.intercept_suggestion_commentstyle;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_donebuttonstyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.intercept_suggestion_donebuttonstyle;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_headerstyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.intercept_suggestion_headerstyle;
			global::AuditApp.Android.Resource.Style.intercept_suggestion_idstyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.intercept_suggestion_idstyle;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxBind = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxBind;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxDropDownItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxGroupItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxGroupItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxLang = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxLang;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxSource = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxSource;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxTemplate;
			global::MvvmCross.Binding.Droid.Resource.Id.MvvmCrossTagId = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.MvvmCrossTagId;
			global::MvvmCross.Binding.Droid.Resource.Id.MvxBindingTagUnique = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.MvxBindingTagUnique;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxBind = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding_MvxBind;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxLang = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding_MvxLang;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxControl = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxControl;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxControl_MvxTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxExpandableListView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxImageView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView_MvxSource = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxImageView_MvxSource;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView_MvxItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxBind = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxBind;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxDropDownItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxGroupItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxGroupItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxLang = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxLang;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxSource = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxSource;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.MvxTemplateSelector = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.MvxTemplateSelector;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.layoutManager = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.layoutManager;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.reverseLayout = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.reverseLayout;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.spanCount = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.spanCount;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Attribute.stackFromEnd = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.stackFromEnd;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Dimension.item_touch_helper_max_drag_scroll_per_frame = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.item_touch_helper_max_drag_scroll_per_frame;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Dimension.item_touch_helper_swipe_escape_max_velocity = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.item_touch_helper_swipe_escape_max_velocity;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Dimension.item_touch_helper_swipe_escape_velocity = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.item_touch_helper_swipe_escape_velocity;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Id.MvvmCrossTagId = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.MvvmCrossTagId;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Id.MvxBindingTagUnique = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.MvxBindingTagUnique;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Id.item_touch_helper_previous_elevation = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.item_touch_helper_previous_elevation;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxBinding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxBinding_MvxBind = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding_MvxBind;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxBinding_MvxLang = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxBinding_MvxLang;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxControl = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxControl;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxControl_MvxTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxExpandableListView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxExpandableListView;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxImageView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxImageView;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxImageView_MvxSource = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxImageView_MvxSource;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxListView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxListView_MvxItemTemplate = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxListView_MvxItemTemplate;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxRecyclerView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxRecyclerView;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.MvxRecyclerView_MvxTemplateSelector = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.MvxRecyclerView_MvxTemplateSelector;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView_android_orientation = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView_android_orientation;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView_layoutManager = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView_layoutManager;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView_reverseLayout = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView_reverseLayout;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView_spanCount = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView_spanCount;
			global::MvvmCross.Droid.Support.V7.RecyclerView.Resource.Styleable.RecyclerView_stackFromEnd = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.RecyclerView_stackFromEnd;
			global::PCLCrypto.Resource.String.ApplicationName = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.ApplicationName;
			global::PCLCrypto.Resource.String.Hello = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.Hello;
			global::ViewPagerIndicator.Resource.Attribute.vpiCirclePageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpiCirclePageIndicatorStyle;
			global::ViewPagerIndicator.Resource.Attribute.vpiTabPageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpiTabPageIndicatorStyle;
			global::ViewPagerIndicator.Resource.Attribute.vpiTabTextStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpiTabTextStyle;
			global::ViewPagerIndicator.Resource.Attribute.vpiTitlePageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpiTitlePageIndicatorStyle;
			global::ViewPagerIndicator.Resource.Attribute.vpi_centered = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_centered;
			global::ViewPagerIndicator.Resource.Attribute.vpi_clipPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_clipPadding;
			global::ViewPagerIndicator.Resource.Attribute.vpi_fillColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_fillColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerIndicatorHeight = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerIndicatorHeight;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerIndicatorStyle;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerIndicatorUnderlinePadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerIndicatorUnderlinePadding;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerLineHeight = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerLineHeight;
			global::ViewPagerIndicator.Resource.Attribute.vpi_footerPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_footerPadding;
			global::ViewPagerIndicator.Resource.Attribute.vpi_orientation = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_orientation;
			global::ViewPagerIndicator.Resource.Attribute.vpi_pageColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_pageColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_radius = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_radius;
			global::ViewPagerIndicator.Resource.Attribute.vpi_selectedBold = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_selectedBold;
			global::ViewPagerIndicator.Resource.Attribute.vpi_selectedColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_selectedColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_snap = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_snap;
			global::ViewPagerIndicator.Resource.Attribute.vpi_strokeColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_strokeColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_strokeWidth = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_strokeWidth;
			global::ViewPagerIndicator.Resource.Attribute.vpi_textColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_textColor;
			global::ViewPagerIndicator.Resource.Attribute.vpi_textSize = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_textSize;
			global::ViewPagerIndicator.Resource.Attribute.vpi_titlePadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_titlePadding;
			global::ViewPagerIndicator.Resource.Attribute.vpi_topPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Attribute.vpi_topPadding;
			global::ViewPagerIndicator.Resource.Boolean.default_circle_indicator_centered = global::Valrolin.mylife.Apps.UI.Droid.Resource.Boolean.default_circle_indicator_centered;
			global::ViewPagerIndicator.Resource.Boolean.default_circle_indicator_snap = global::Valrolin.mylife.Apps.UI.Droid.Resource.Boolean.default_circle_indicator_snap;
			global::ViewPagerIndicator.Resource.Boolean.default_title_indicator_selected_bold = global::Valrolin.mylife.Apps.UI.Droid.Resource.Boolean.default_title_indicator_selected_bold;
			global::ViewPagerIndicator.Resource.Color.default_circle_indicator_fill_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_circle_indicator_fill_color;
			global::ViewPagerIndicator.Resource.Color.default_circle_indicator_page_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_circle_indicator_page_color;
			global::ViewPagerIndicator.Resource.Color.default_circle_indicator_stroke_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_circle_indicator_stroke_color;
			global::ViewPagerIndicator.Resource.Color.default_title_indicator_footer_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_title_indicator_footer_color;
			global::ViewPagerIndicator.Resource.Color.default_title_indicator_selected_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_title_indicator_selected_color;
			global::ViewPagerIndicator.Resource.Color.default_title_indicator_text_color = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.default_title_indicator_text_color;
			global::ViewPagerIndicator.Resource.Color.vpi__background_holo_dark = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__background_holo_dark;
			global::ViewPagerIndicator.Resource.Color.vpi__background_holo_light = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__background_holo_light;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_dark = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_disabled_holo_dark;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_light = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_disabled_holo_light;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_dark = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_holo_dark;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_light = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_holo_light;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_dark = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_inverse_holo_dark;
			global::ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_light = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__bright_foreground_inverse_holo_light;
			global::ViewPagerIndicator.Resource.Color.vpi__dark_theme = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__dark_theme;
			global::ViewPagerIndicator.Resource.Color.vpi__light_theme = global::Valrolin.mylife.Apps.UI.Droid.Resource.Color.vpi__light_theme;
			global::ViewPagerIndicator.Resource.Dimension.default_circle_indicator_radius = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_circle_indicator_radius;
			global::ViewPagerIndicator.Resource.Dimension.default_circle_indicator_stroke_width = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_circle_indicator_stroke_width;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_clip_padding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_clip_padding;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_height = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_footer_indicator_height;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_line_height = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_footer_line_height;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_padding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_footer_padding;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_text_size = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_text_size;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_title_padding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_title_padding;
			global::ViewPagerIndicator.Resource.Dimension.default_title_indicator_top_padding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Dimension.default_title_indicator_top_padding;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_focused = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_focused;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_selected = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_selected;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_selected_focused = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_selected_focused;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_selected_pressed = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_selected_pressed;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_unselected = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_unselected;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_unselected_focused = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_unselected_focused;
			global::ViewPagerIndicator.Resource.Drawable.custom_tab_indicator_unselected_pressed = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.custom_tab_indicator_unselected_pressed;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_indicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_indicator;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_focused_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_selected_focused_holo;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_selected_holo;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_pressed_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_selected_pressed_holo;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_focused_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_unselected_focused_holo;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_unselected_holo;
			global::ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_pressed_holo = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.vpi__tab_unselected_pressed_holo;
			global::ViewPagerIndicator.Resource.Id.horizontal = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.horizontal;
			global::ViewPagerIndicator.Resource.Id.indicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.indicator;
			global::ViewPagerIndicator.Resource.Id.none = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.none;
			global::ViewPagerIndicator.Resource.Id.pager = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.pager;
			global::ViewPagerIndicator.Resource.Id.triangle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.triangle;
			global::ViewPagerIndicator.Resource.Id.underline = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.underline;
			global::ViewPagerIndicator.Resource.Id.vertical = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.vertical;
			global::ViewPagerIndicator.Resource.Integer.default_circle_indicator_orientation = global::Valrolin.mylife.Apps.UI.Droid.Resource.Integer.default_circle_indicator_orientation;
			global::ViewPagerIndicator.Resource.Integer.default_title_indicator_footer_indicator_style = global::Valrolin.mylife.Apps.UI.Droid.Resource.Integer.default_title_indicator_footer_indicator_style;
			global::ViewPagerIndicator.Resource.Layout.themed_circles = global::Valrolin.mylife.Apps.UI.Droid.Resource.Layout.themed_circles;
			global::ViewPagerIndicator.Resource.Layout.themed_titles = global::Valrolin.mylife.Apps.UI.Droid.Resource.Layout.themed_titles;
			global::ViewPagerIndicator.Resource.Layout.vpi__tab = global::Valrolin.mylife.Apps.UI.Droid.Resource.Layout.vpi__tab;
			global::ViewPagerIndicator.Resource.Style.CustomCirclePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.CustomCirclePageIndicator;
			global::ViewPagerIndicator.Resource.Style.CustomTabPageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.CustomTabPageIndicator;
			global::ViewPagerIndicator.Resource.Style.CustomTabPageIndicator_Text = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.CustomTabPageIndicator_Text;
			global::ViewPagerIndicator.Resource.Style.CustomTitlePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.CustomTitlePageIndicator;
			global::ViewPagerIndicator.Resource.Style.StyledIndicators = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.StyledIndicators;
			global::ViewPagerIndicator.Resource.Style.TextAppearance_TabPageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.TextAppearance_TabPageIndicator;
			global::ViewPagerIndicator.Resource.Style.Theme_PageIndicatorDefaults = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Theme_PageIndicatorDefaults;
			global::ViewPagerIndicator.Resource.Style.Widget = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Widget;
			global::ViewPagerIndicator.Resource.Style.Widget_CirclePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Widget_CirclePageIndicator;
			global::ViewPagerIndicator.Resource.Style.Widget_TabPageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Widget_TabPageIndicator;
			global::ViewPagerIndicator.Resource.Style.Widget_TabPageIndicator_Text = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Widget_TabPageIndicator_Text;
			global::ViewPagerIndicator.Resource.Style.Widget_TitlePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Style.Widget_TitlePageIndicator;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_centered = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_centered;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_fillColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_fillColor;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_orientation = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_orientation;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_pageColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_pageColor;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_radius = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_radius;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_snap = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_snap;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_strokeColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_strokeColor;
			global::ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_vpi_strokeWidth = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.CirclePageIndicator_vpi_strokeWidth;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_clipPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_clipPadding;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerColor;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorHeight = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorHeight;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorStyle;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorUnderlinePadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerIndicatorUnderlinePadding;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerLineHeight = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerLineHeight;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_footerPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_footerPadding;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_selectedBold = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_selectedBold;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_selectedColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_selectedColor;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_textColor = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_textColor;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_textSize = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_textSize;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_titlePadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_titlePadding;
			global::ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_vpi_topPadding = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.TitlePageIndicator_vpi_topPadding;
			global::ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.ViewPagerIndicator;
			global::ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle;
			global::ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle;
			global::ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTabTextStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.ViewPagerIndicator_vpiTabTextStyle;
			global::ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle = global::Valrolin.mylife.Apps.UI.Droid.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle;
			global::Xamarin.Auth.Resource.Animation.slide_in_right = global::Valrolin.mylife.Apps.UI.Droid.Resource.Animation.slide_in_right;
			global::Xamarin.Auth.Resource.Animation.slide_out_left = global::Valrolin.mylife.Apps.UI.Droid.Resource.Animation.slide_out_left;
			global::Xamarin.Auth.Resource.Drawable.ic_arrow_back = global::Valrolin.mylife.Apps.UI.Droid.Resource.Drawable.ic_arrow_back;
			global::Xamarin.Auth.Resource.Id.webview = global::Valrolin.mylife.Apps.UI.Droid.Resource.Id.webview;
			global::Xamarin.Auth.Resource.Layout.activity_webview = global::Valrolin.mylife.Apps.UI.Droid.Resource.Layout.activity_webview;
			global::Xamarin.Auth.Resource.String.ApplicationName = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.ApplicationName;
			global::Xamarin.Auth.Resource.String.Hello = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.Hello;
			global::Xamarin.Auth.Resource.String.library_name = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.library_name;
			global::Xamarin.Auth.Resource.String.title_activity_webview = global::Valrolin.mylife.Apps.UI.Droid.Resource.String.title_activity_webview;
		}
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2131034112;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2131034113;
			
			// aapt resource value: 0x7f040002
			public const int abc_grow_fade_in_from_bottom = 2131034114;
			
			// aapt resource value: 0x7f040003
			public const int abc_popup_enter = 2131034115;
			
			// aapt resource value: 0x7f040004
			public const int abc_popup_exit = 2131034116;
			
			// aapt resource value: 0x7f040005
			public const int abc_shrink_fade_out_from_bottom = 2131034117;
			
			// aapt resource value: 0x7f040006
			public const int abc_slide_in_bottom = 2131034118;
			
			// aapt resource value: 0x7f040007
			public const int abc_slide_in_top = 2131034119;
			
			// aapt resource value: 0x7f040008
			public const int abc_slide_out_bottom = 2131034120;
			
			// aapt resource value: 0x7f040009
			public const int abc_slide_out_top = 2131034121;
			
			// aapt resource value: 0x7f04000a
			public const int design_bottom_sheet_slide_in = 2131034122;
			
			// aapt resource value: 0x7f04000b
			public const int design_bottom_sheet_slide_out = 2131034123;
			
			// aapt resource value: 0x7f04000c
			public const int design_fab_in = 2131034124;
			
			// aapt resource value: 0x7f04000d
			public const int design_fab_out = 2131034125;
			
			// aapt resource value: 0x7f04000e
			public const int design_snackbar_in = 2131034126;
			
			// aapt resource value: 0x7f04000f
			public const int design_snackbar_out = 2131034127;
			
			// aapt resource value: 0x7f040010
			public const int drawer_slide_in_top = 2131034128;
			
			// aapt resource value: 0x7f040011
			public const int drawer_slide_out_top = 2131034129;
			
			// aapt resource value: 0x7f040012
			public const int slide_in_right = 2131034130;
			
			// aapt resource value: 0x7f040013
			public const int slide_out_left = 2131034131;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
	}
}
#pragma warning restore 1591
