// Needs of mvx-droid (MvvmCross.Droid) from the Android stand-in's owners, in the signatures android-core and android-support use; the coordinator folds these into their files.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Views
{
  // visibility of a view (bindings, visibility converter)
  public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

  public partial class View
  {
    // recycler items execute ItemClick on a tap
    public event EventHandler Click;
  }

  public partial class ViewGroup
  {
    // the binding pass walks the tree
    public int ChildCount => 0;
    public View GetChildAt( int index ) => null;
  }

  public partial class LayoutInflater
  {
    // the binding inflate
    public static LayoutInflater From( Context context ) => new LayoutInflater();
    public View Inflate( int resource, ViewGroup root, bool attachToRoot ) => null;
  }
}

namespace Android.Content
{
  public partial class Context
  {
    // the setup's context, item templates by name, the presenter's intents, the file store's folder
    public virtual Context ApplicationContext => null;
    public virtual Res.Resources Resources => null;
    public virtual string PackageName => null;
    public virtual void StartActivity( Intent intent ) { }
    public virtual Java.IO.File FilesDir => new Java.IO.File( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ) );
  }

  public partial class Intent
  {
    // the presenter's intent with the request in a string extra
    public Intent( Context packageContext, Type type ) { }
    public Intent PutExtra( string name, string value ) => this;
    public string GetStringExtra( string name ) => null;
    public Intent AddFlags( ActivityFlags flags ) => this;
  }

  // "root" requests clear the task
  public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000 }
}

namespace Android.Content.Res
{
  public partial class Resources : Java.Lang.Object
  {
    // "@layout/x" of MvxItemTemplate
    public int GetIdentifier( string name, string kind ) => 0;
  }
}

namespace Android.OS
{
  public partial class Bundle
  {
    // the request in a fragment's arguments
    public Bundle() { }
    public void PutString( string key, string value ) { }
    public string GetString( string key ) => null;
  }
}

namespace Android.App
{
  public partial class Activity
  {
    // lifecycle and the request in the Intent
    public Intent Intent { get; set; }
    protected virtual void OnResume() { }
    protected virtual void OnDestroy() { }
    public virtual void SetContentView( View view ) { }
    public virtual void Finish() { }
  }
}

namespace Android.Widget
{
  // MvxListView / MvxAdapter
  public interface IAdapter { }
  public interface IListAdapter : IAdapter { }
  public interface ISpinnerAdapter : IAdapter { }

  public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
  {
    public abstract int Count { get; }
    public abstract Java.Lang.Object GetItem( int position );
    public abstract long GetItemId( int position );
    public abstract View GetView( int position, View convertView, ViewGroup parent );
    public virtual void NotifyDataSetChanged() { }
  }

  public abstract partial class AdapterView : ViewGroup
  {
    public AdapterView( Context context ) : base( context ) { }
    public event EventHandler<ItemClickEventArgs> ItemClick;

    public class ItemClickEventArgs : EventArgs
    {
      public int Position { get; }
    }

    public class ItemSelectedEventArgs : ItemClickEventArgs { }
  }

  // MvxSpinner
  public partial class Spinner : AdapterView
  {
    public Spinner( Context context ) : base( context ) { }
    public ISpinnerAdapter Adapter { get; set; }
    public int SelectedItemPosition { get; private set; } = -1;
    public event EventHandler<ItemSelectedEventArgs> ItemSelected;
    public void SetSelection( int position ) { }
  }

  public partial class AbsListView : AdapterView
  {
    public AbsListView( Context context ) : base( context ) { }
  }

  public partial class ListView : AbsListView
  {
    public ListView( Context context ) : base( context ) { }
    public IListAdapter Adapter { get; set; }
  }

  public partial class TextView : View
  {
    public TextView( Context context ) : base( context ) { }
    public string Text { get; set; }
  }

  public partial class FrameLayout : ViewGroup
  {
    public FrameLayout( Context context ) : base( context ) { }
  }

  // MvxDatePicker / MvxTimePicker
  public partial class DatePicker : FrameLayout
  {
    public DatePicker( Context context ) : base( context ) { }
    public int Year { get; private set; }
    public int Month { get; private set; }
    public int DayOfMonth { get; private set; }
    public void UpdateDate( int year, int month, int dayOfMonth ) { }
    public event EventHandler<DateChangedEventArgs> DateChanged;
    public class DateChangedEventArgs : EventArgs { }
  }

  public partial class TimePicker : FrameLayout
  {
    public TimePicker( Context context ) : base( context ) { }
    public int Hour { get; set; }
    public int Minute { get; set; }
    public event EventHandler<TimeChangedEventArgs> TimeChanged;
    public class TimeChangedEventArgs : EventArgs { }
  }
}

namespace Android.Support.V4.App
{
  public partial class Fragment
  {
    // MvxFragment, MvxDialogFragment, the caching activity's ShowFragment and the presenter's Close
    public static Fragment Instantiate( Context poContext, string ptName, Bundle poArgs ) => null;
    public Bundle Arguments { get; set; }
    public string Tag { get; internal set; }
    public FragmentActivity Activity => null;
    public FragmentManager FragmentManager { get; internal set; }
    public virtual void OnCreate( Bundle poSavedInstanceState ) { }
    public virtual Android.Views.View OnCreateView( LayoutInflater poInflater, ViewGroup poContainer, Bundle poSavedInstanceState ) => null;
    public virtual void OnDestroy() { }
  }

  public partial class DialogFragment
  {
    public void Dismiss() { }
  }

  public partial class FragmentActivity
  {
    public FragmentManager SupportFragmentManager => null;
  }

  public partial class FragmentManager
  {
    public const int PopBackStackInclusive = 1;
    public int BackStackEntryCount => 0;
    public FragmentTransaction BeginTransaction() => null;
    public Fragment FindFragmentByTag( string ptTag ) => null;
    public void PopBackStack() { }
    public void PopBackStack( string ptName, int piFlags ) { }
  }

  public partial class FragmentTransaction
  {
    public FragmentTransaction Replace( int piContainerViewId, Fragment poFragment, string ptTag ) => this;
    public FragmentTransaction Remove( Fragment poFragment ) => this;
    public FragmentTransaction AddToBackStack( string ptName ) => this;
    public int Commit() => 0;
  }

  // MvxFragmentPagerAdapter, MvxCachingFragmentStatePagerAdapter
  public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
  {
    protected FragmentPagerAdapter( FragmentManager poFragmentManager ) { }
    public abstract Fragment GetItem( int piPosition );
  }

  public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
  {
    protected FragmentStatePagerAdapter( FragmentManager poFragmentManager ) { }
    public abstract Fragment GetItem( int piPosition );
  }
}

namespace Android.Support.V4.View
{
  public abstract class PagerAdapter : Java.Lang.Object
  {
    public abstract int Count { get; }
    // the pages' titles (MvvmCross gives FragmentInfo.Title)
    public virtual Java.Lang.ICharSequence GetPageTitleFormatted( int piPosition ) => null;
  }
}

namespace Android.Support.V4.Widget
{
  // MvxActionBarDrawerToggle
  public class DrawerLayout : ViewGroup
  {
    public DrawerLayout( Context poContext ) : base( poContext ) { }

    public interface IDrawerListener
    {
      void OnDrawerClosed( Android.Views.View poDrawerView );
      void OnDrawerOpened( Android.Views.View poDrawerView );
    }
  }
}

namespace Android.Support.V7.Widget
{
  public class Toolbar : ViewGroup
  {
    public Toolbar( Context poContext ) : base( poContext ) { }
  }

  public partial class RecyclerView
  {
    // MvxRecyclerView and its adapter
    public virtual void SetAdapter( Adapter poAdapter ) { }
    public Adapter GetAdapter() => null;

    public abstract partial class Adapter
    {
      public abstract int ItemCount { get; }
      public abstract ViewHolder OnCreateViewHolder( ViewGroup poParent, int piViewType );
      public abstract void OnBindViewHolder( ViewHolder poHolder, int piPosition );
      public void NotifyDataSetChanged() { }
    }

    public abstract partial class ViewHolder
    {
      protected ViewHolder( Android.Views.View poItemView ) { ItemView = poItemView; }
      public Android.Views.View ItemView { get; private set; }
    }
  }
}

namespace Android.Support.V7.App
{
  // MvxActionBarDrawerToggle
  public partial class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
  {
    public ActionBarDrawerToggle( Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes ) { }
    public virtual void OnDrawerOpened( Android.Views.View drawerView ) { }
    public virtual void OnDrawerClosed( Android.Views.View drawerView ) { }
  }
}

namespace Java.Lang
{
  // pager titles
  public partial interface ICharSequence { }

  public sealed partial class String : Object, ICharSequence
  {
    public String( string ptValue ) { }
  }
}

namespace Java.IO
{
  // Context.FilesDir for the file store
  public partial class File : Java.Lang.Object
  {
    public File( string ptPath ) { Path = ptPath; }
    public string Path { get; private set; }
  }
}
