// Stand-in for ViewPagerIndicator: the library's resource ids, set by the app's Resource.designer.cs (UpdateIdValues).
namespace ViewPagerIndicator
{
  public partial class Resource
  {
    public partial class Attribute
    {
      /// <summary>
      /// Every id in these classes is 0 until the app's UpdateIdValues assigns it, whereas the
      /// library's own Resource class gives its fields initial values.
      /// </summary>
      public static int vpiCirclePageIndicatorStyle, vpiTabPageIndicatorStyle, vpiTabTextStyle, vpiTitlePageIndicatorStyle,
        vpi_centered, vpi_clipPadding, vpi_fillColor, vpi_footerColor, vpi_footerIndicatorHeight, vpi_footerIndicatorStyle,
        vpi_footerIndicatorUnderlinePadding, vpi_footerLineHeight, vpi_footerPadding, vpi_orientation, vpi_pageColor, vpi_radius,
        vpi_selectedBold, vpi_selectedColor, vpi_snap, vpi_strokeColor, vpi_strokeWidth, vpi_textColor, vpi_textSize,
        vpi_titlePadding, vpi_topPadding;
    }

    public partial class Boolean
    {
      public static int default_circle_indicator_centered, default_circle_indicator_snap, default_title_indicator_selected_bold;
    }

    public partial class Color
    {
      public static int default_circle_indicator_fill_color, default_circle_indicator_page_color,
        default_circle_indicator_stroke_color, default_title_indicator_footer_color, default_title_indicator_selected_color,
        default_title_indicator_text_color, vpi__background_holo_dark, vpi__background_holo_light,
        vpi__bright_foreground_disabled_holo_dark, vpi__bright_foreground_disabled_holo_light, vpi__bright_foreground_holo_dark,
        vpi__bright_foreground_holo_light, vpi__bright_foreground_inverse_holo_dark, vpi__bright_foreground_inverse_holo_light,
        vpi__dark_theme, vpi__light_theme;
    }

    public partial class Dimension
    {
      public static int default_circle_indicator_radius, default_circle_indicator_stroke_width,
        default_title_indicator_clip_padding, default_title_indicator_footer_indicator_height,
        default_title_indicator_footer_indicator_underline_padding, default_title_indicator_footer_line_height,
        default_title_indicator_footer_padding, default_title_indicator_text_size, default_title_indicator_title_padding,
        default_title_indicator_top_padding;
    }

    public partial class Drawable
    {
      public static int custom_tab_indicator, custom_tab_indicator_focused, custom_tab_indicator_selected,
        custom_tab_indicator_selected_focused, custom_tab_indicator_selected_pressed, custom_tab_indicator_unselected,
        custom_tab_indicator_unselected_focused, custom_tab_indicator_unselected_pressed, vpi__tab_indicator,
        vpi__tab_selected_focused_holo, vpi__tab_selected_holo, vpi__tab_selected_pressed_holo, vpi__tab_unselected_focused_holo,
        vpi__tab_unselected_holo, vpi__tab_unselected_pressed_holo;
    }

    public partial class Id
    {
      public static int horizontal, indicator, none, pager, triangle, underline, vertical;
    }

    public partial class Integer
    {
      public static int default_circle_indicator_orientation, default_title_indicator_footer_indicator_style;
    }

    public partial class Layout
    {
      public static int themed_circles, themed_titles, vpi__tab;
    }

    public partial class Style
    {
      public static int CustomCirclePageIndicator, CustomTabPageIndicator, CustomTabPageIndicator_Text, CustomTitlePageIndicator,
        StyledIndicators, TextAppearance_TabPageIndicator, Theme_PageIndicatorDefaults, Widget, Widget_CirclePageIndicator,
        Widget_TabPageIndicator, Widget_TabPageIndicator_Text, Widget_TitlePageIndicator;
    }

    public partial class Styleable
    {
      /// <summary>
      /// These arrays stay null until assigned, so indexing one before UpdateIdValues runs throws
      /// NullReferenceException; the library declares them with initializers.
      /// </summary>
      public static int[] CirclePageIndicator, TitlePageIndicator, ViewPagerIndicator;
      public static int CirclePageIndicator_vpi_centered, CirclePageIndicator_vpi_fillColor, CirclePageIndicator_vpi_orientation,
        CirclePageIndicator_vpi_pageColor, CirclePageIndicator_vpi_radius, CirclePageIndicator_vpi_snap,
        CirclePageIndicator_vpi_strokeColor, CirclePageIndicator_vpi_strokeWidth, TitlePageIndicator_vpi_clipPadding,
        TitlePageIndicator_vpi_footerColor, TitlePageIndicator_vpi_footerIndicatorHeight,
        TitlePageIndicator_vpi_footerIndicatorStyle, TitlePageIndicator_vpi_footerIndicatorUnderlinePadding,
        TitlePageIndicator_vpi_footerLineHeight, TitlePageIndicator_vpi_footerPadding, TitlePageIndicator_vpi_selectedBold,
        TitlePageIndicator_vpi_selectedColor, TitlePageIndicator_vpi_textColor, TitlePageIndicator_vpi_textSize,
        TitlePageIndicator_vpi_titlePadding, TitlePageIndicator_vpi_topPadding, ViewPagerIndicator_vpiCirclePageIndicatorStyle,
        ViewPagerIndicator_vpiTabPageIndicatorStyle, ViewPagerIndicator_vpiTabTextStyle,
        ViewPagerIndicator_vpiTitlePageIndicatorStyle;
    }
  }
}
