// Stand-in for Telerik UI for Android and ViewPagerIndicator: members of other helpers' Android/Java types that these stand-ins call, until their owners write them (to be folded in at merge).
using System;
using Android.Content;
using Android.Views;

namespace Android.Views
{
  public partial class View
  {
    public event EventHandler Click;
  }

  public partial class MotionEvent : Java.Lang.Object
  {
  }
}

namespace Android.Widget
{
  public partial class TextView : View
  {
    public TextView( Context context ) : base( context )
    {
    }

    public string Text { get; set; }
  }
}

namespace Android.Support.V7.Widget
{
  public partial class RecyclerView
  {
    private Adapter moAdapter;

    public virtual void SetAdapter( Adapter adapter )
    {
      moAdapter = adapter;
    }

    public virtual Adapter GetAdapter()
    {
      return moAdapter;
    }

    public abstract partial class Adapter
    {
      public abstract int ItemCount { get; }

      public abstract ViewHolder OnCreateViewHolder( ViewGroup parent, int viewType );

      public abstract void OnBindViewHolder( ViewHolder holder, int position );

      public virtual int GetItemViewType( int position )
      {
        return 0;
      }

      public void NotifyDataSetChanged()
      {
      }
    }

    public abstract partial class ViewHolder
    {
      public ViewHolder( View itemView )
      {
        ItemView = itemView;
      }

      public View ItemView { get; private set; }
    }
  }
}

namespace Android.Support.V4.View
{
  public partial class ViewPager : ViewGroup
  {
    public ViewPager( Context context ) : base( context )
    {
    }
  }
}

namespace Android.Graphics
{
  public partial struct Color
  {
  }

  public partial class PathEffect : Java.Lang.Object
  {
  }
}

namespace Java.Lang
{
  public partial interface IIterable
  {
  }

  public partial class Object
  {
    public static explicit operator int( Object value )
    {
      return int.Parse( value.ToString() );
    }

    public static explicit operator string( Object value )
    {
      return value?.ToString();
    }
  }
}
