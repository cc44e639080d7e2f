// Stand-in for MvvmCross (Android part): the resource ids of the MvvmCross libraries, which the app's Resource designer assigns at start.
namespace MvvmCross.Binding.Droid
{
  public partial class Resource
  {
    public partial class Attribute
    {
      /// <summary>
      /// In this stub every id stays 0 and every styleable array stays null until the app's
      /// Resource designer assigns them, unlike the library's designer fields, which start with
      /// generated values.
      /// </summary>
      public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate;
    }

    public partial class Id
    {
      public static int MvvmCrossTagId, MvxBindingTagUnique;
    }

    public partial class Styleable
    {
      public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView;
      public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                        MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate;
    }
  }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
  public partial class Resource
  {
    public partial class Attribute
    {
      public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate,
                        MvxTemplateSelector, layoutManager, reverseLayout, spanCount, stackFromEnd;
    }

    public partial class Dimension
    {
      public static int item_touch_helper_max_drag_scroll_per_frame, item_touch_helper_swipe_escape_max_velocity, item_touch_helper_swipe_escape_velocity;
    }

    public partial class Id
    {
      public static int MvvmCrossTagId, MvxBindingTagUnique, item_touch_helper_previous_elevation;
    }

    public partial class Styleable
    {
      /// <summary>
      /// These arrays are null here until assigned, unlike the library's, which start filled.
      /// </summary>
      public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView, MvxRecyclerView, RecyclerView;
      public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                        MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate,
                        MvxRecyclerView_MvxTemplateSelector, RecyclerView_android_orientation, RecyclerView_layoutManager,
                        RecyclerView_reverseLayout, RecyclerView_spanCount, RecyclerView_stackFromEnd;
    }
  }
}
